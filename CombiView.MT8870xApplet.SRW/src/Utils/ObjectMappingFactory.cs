using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils
{
    /// <summary>
    /// Creates the TOutput class that carries a [Mapping] attribute for the type of a TInput object,
    /// for example the analysis settings or the configuration window of a capture segment. The
    /// class mapped to the most derived type of the object wins, so a mapping on a base type (such
    /// as CaptureSegment) serves every type that has none of its own.
    /// </summary>
    public class ObjectMappingFactory<TInput, TOutput>
    {
        private static readonly List<ObjectMapping> mappings =
            (from type in LoadableTypes()
             where typeof(TOutput).IsAssignableFrom(type) && !type.IsAbstract
             from MappingAttribute mapping in type.GetCustomAttributes(typeof(MappingAttribute), false)
             where typeof(TInput).IsAssignableFrom(mapping.MappedType)
             select new ObjectMapping(mapping.MappedType, type)).ToList();

        /// <summary>
        /// Gets the mappings found for TInput and TOutput.
        /// </summary>
        public static IEnumerable<ObjectMapping> Mappings
        {
            get { return mappings; }
        }

        /// <summary>
        /// Creates the class mapped to the type of input, passing input to its constructor.
        /// Returns the default of TOutput when no type in the hierarchy of input is mapped.
        /// </summary>
        public static TOutput Create(TInput input)
        {
            for (Type type = input.GetType(); type != null; type = type.BaseType)
            {
                ObjectMapping mapping = mappings.FirstOrDefault(m => m.InputType == type);
                if (mapping != null)
                {
                    return (TOutput)Activator.CreateInstance(mapping.OutputType, input);
                }
            }

            return default(TOutput);
        }

        /// <summary>
        /// The types of this assembly; where the host cannot load some of them (their base lies in a
        /// framework it lacks), the others.
        /// </summary>
        private static IEnumerable<Type> LoadableTypes()
        {
            try
            {
                return typeof(ObjectMappingFactory<TInput, TOutput>).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(type => type != null);
            }
        }

        /// <summary>
        /// One mapping: the input type and the class created for it.
        /// </summary>
        public class ObjectMapping
        {
            public ObjectMapping(Type inputType, Type outputType)
            {
                InputType = inputType;
                OutputType = outputType;
            }

            public Type InputType { get; private set; }

            public Type OutputType { get; private set; }
        }
    }
}
