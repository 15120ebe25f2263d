using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Rendalor.SELNOVAN.CombiView.Manager
{
    /// <summary>
    /// Finds the MEF exports of contract <typeparamref name="T"/> in the dlls of a folder.
    /// </summary>
    /// <typeparam name="T">The exported contract, e.g. InstrumentManager or AppletEntryPoint.</typeparam>
    public sealed class ExtensionDiscovery<T>
        : IEnumerable<T>
    {
        /// <summary>
        /// Lazy instance created for singleton thread safety
        /// </summary>
        private static readonly Lazy<ExtensionDiscovery<T>> Instance = new Lazy<ExtensionDiscovery<T>>(() => new ExtensionDiscovery<T>());

        /// <summary>
        /// Keeps the container alive as long as the extensions it created are in use.
        /// </summary>
        private CompositionContainer container;

        private ExtensionDiscovery()
        {
            this.Extensions = new Collection<T>();
        }

        /// <summary>
        /// Gets the singleton instance for the contract <typeparamref name="T"/>.
        /// </summary>
        public static ExtensionDiscovery<T> GetInstance
        {
            get
            {
                return Instance.Value;
            }
        }

        /// <summary>
        /// Gets the extensions found by the last <see cref="InitializeFolder"/>.
        /// </summary>
        public Collection<T> Extensions { get; private set; }

        /// <summary>
        /// Replaces the extensions with new instances of every export of <typeparamref name="T"/> in the dlls of <paramref name="folder"/>.
        /// </summary>
        /// <param name="folder">The folder to search.</param>
        public void InitializeFolder(string folder)
        {
            // Each dll is read on its own: a dll with types that cannot load here (e.g. WPF types
            // under Mono) still gives the exports of the types that do load, and does not sink the
            // whole discovery as a DirectoryCatalog would.
            List<Type> exportedTypes = new List<Type>();
            foreach (string file in Directory.GetFiles(folder, "*.dll"))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                catch (BadImageFormatException)
                {
                    // not a managed assembly
                    continue;
                }

                exportedTypes.AddRange(types.Where(type => type != null && type.IsDefined(typeof(ExportAttribute), false)));
            }

            this.container = new CompositionContainer(new TypeCatalog(exportedTypes));
            this.Extensions = new Collection<T>(this.container.GetExportedValues<T>().ToList());
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.Extensions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
