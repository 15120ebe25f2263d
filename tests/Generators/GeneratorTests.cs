/*
 * Checks that PacketGenerator and RefDataGenerator pass their arguments unchanged to the compiled
 * MATLAB function of the same name, read back from the MWMCR runtime's record of its last call. It
 * also checks that creating a generator fails with an ApplicationException when the runtime is not
 * initialized. The first argument of each generated method is the number of outputs wanted, and
 * the returned array has that many elements.
 */
using System;
using System.IO;
using MathWorks.MATLAB.NET.Arrays;
using MathWorks.MATLAB.NET.Utility;
using Rendalor.SELNOVAN.SRWireless.PacketGen;
using Rendalor.SELNOVAN.SRWireless.ReferenceDataGen;
using Xunit;

namespace CombiView.Tests.Generators
{
    public class GeneratorTests
    {
        [Fact]
        public void PacketGeneratorHandsSettingsToTheCompiledFunction()
        {
            using (var generator = new PacketGenerator())
            {
                var format = new MWStructArray(1, 1, new[] { "Type", "PacketLength" });
                format["Type", 1] = "HE_SU";
                format["PacketLength", 1] = 1000;
                MWArray[] inputs = { (MWCharArray)"/tmp", (MWCharArray)"ax.wvi", format, (MWCharArray)"", (MWCharArray)"3.1.8", new MWObjectArray(this) };

                MWArray[] outputs = generator.GenerateSisoAxPacketFile(1, inputs[0], inputs[1], inputs[2], inputs[3], inputs[4], inputs[5]);

                Assert.Equal("GenerateSisoAxPacketFile", MWMCR.LastFunctionName);
                Assert.Equal(inputs, MWMCR.LastArguments);
                Assert.Single(outputs);
            }
        }

        [Fact]
        public void RefDataGeneratorHandsSettingsToTheCompiledFunction()
        {
            using (var generator = new RefDataGenerator())
            {
                var header = new MWStructArray(1, 1, new[] { "NumPackets" });
                header["NumPackets", 1] = 2;
                var data = new MWNumericArray(MWArrayComplexity.Real, MWNumericType.Single, new[] { 3, 4 });
                // The same header struct is passed as both of the first two inputs.
                MWArray[] inputs = { header, header, data, (MWNumericArray)2, (MWNumericArray)0, new MWObjectArray(this) };

                MWArray[] outputs = generator.CompMimoRefDataGen(6, inputs[0], inputs[1], inputs[2], inputs[3], inputs[4], inputs[5]);

                Assert.Equal("CompMimoRefDataGen", MWMCR.LastFunctionName);
                Assert.Equal(inputs, MWMCR.LastArguments);
                Assert.Equal(6, outputs.Length);
            }
        }

        [Fact]
        public void GeneratorRefusesARuntimeThatIsNotInitialized()
        {
            // The generators read the runtime's state once per application domain, so a fresh domain sees the cleared flag.
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(GeneratorTests).Assembly.Location) };
            AppDomain domain = AppDomain.CreateDomain("NoRuntime", null, setup);
            try
            {
                // DoCallBack runs the static method inside the new domain, so clearing
                // MCRAppInitialized there leaves the test domain's runtime untouched.
                domain.DoCallBack(CreateGeneratorWithoutRuntime);
                Assert.Equal("MWArray assembly could not be initialized", domain.GetData("error"));
            }
            finally
            {
                // Unloading in finally removes the domain whether or not the assertion passes.
                AppDomain.Unload(domain);
            }
        }

        private static void CreateGeneratorWithoutRuntime()
        {
            MWMCR.MCRAppInitialized = false;
            try
            {
                new PacketGenerator();
            }
            catch (ApplicationException e)
            {
                // The message travels back through the domain's data slot, where the test reads it
                // with GetData. If nothing is thrown, the slot stays empty and the assertion
                // fails.
                AppDomain.CurrentDomain.SetData("error", e.Message);
            }
        }
    }
}
