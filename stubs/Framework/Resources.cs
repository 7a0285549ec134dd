// Stand-in for InstrumentStudio's RFmx framework (NI's host program, not rebuilt): its string resources and
// the names under which trace configurations are kept.
namespace NationalInstruments.InstrumentFramework.RFSigAn.Resources
{
    public static class Strings
    {
        public const string ModAcc = "ModAcc";
        public const string ModulationAccuracy = "Modulation Accuracy";
    }

    public static class ConfigurationLexicon
    {
        public const string ModAccDf1maxTrace = nameof(ModAccDf1maxTrace);
        public const string ModAccDf2maxTrace = nameof(ModAccDf2maxTrace);
        public const string ModAccFrequencyTrace = nameof(ModAccFrequencyTrace);
        public const string ModAccDEVMPerSymbolTrace = nameof(ModAccDEVMPerSymbolTrace);
        public const string ModAccConstellationTrace = nameof(ModAccConstellationTrace);
        public const string ModAccRmsDEVMTrace = nameof(ModAccRmsDEVMTrace);
        public const string ModAccFrequencyErrorBRTrace = nameof(ModAccFrequencyErrorBRTrace);
        public const string ModAccFrequencyErrorLETrace = nameof(ModAccFrequencyErrorLETrace);
        public const string ModAccFrequencyErrorWiPlusW0EDRTrace = nameof(ModAccFrequencyErrorWiPlusW0EDRTrace);
    }
}
