// The start, a stand-in for InstrumentStudio starting the plug-in (NI's host program, not rebuilt): it does the
// host's part and no more. It loads the ModAcc plug-in for mode BT, applies the settings given as Tag=Value through
// the attributes, and prints what the plug-in gives for the readings of the analyzer stand-in.
// Usage: dotnet run --project stubs/Start -- <readings file> [Tag=Value ...]
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Start
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            BluetoothAnalyzer.Load(args[0]);
            var host = new MeasurementHost("ModAcc", "BT");
            Console.WriteLine($"Load: {host.Factory.MeasurementName}, enabled attribute {host.Factory.MeasurementEnabledAttributeIdentifier}; created {host.Measurement.Name} ({host.Measurement.ShortName})");

            foreach (string[] setting in args.Skip(1).Select(arg => arg.Split('=', 2)))
            {
                IDriverAttribute attribute = host.Attributes[setting[0]];
                attribute.Value = attribute.Value is Enum current
                    ? Enum.Parse(current.GetType(), setting[1])
                    : Convert.ChangeType(setting[1], attribute.Value.GetType(), CultureInfo.InvariantCulture);
            }

            Console.WriteLine("Settings");
            foreach (IDriverAttribute attribute in host.Attributes.Values)
            {
                string choices = attribute.Choices == null ? string.Empty : $" of {{{string.Join(", ", attribute.Choices.Values.Cast<string>())}}}";
                string range = attribute.RangeChecker == null ? string.Empty : $" in {attribute.RangeChecker}";
                Console.WriteLine($"  {attribute.Tag} = {attribute.Choices?[attribute.Value] ?? attribute.Value}{choices}{range}");
            }

            Console.WriteLine($"  measurement enabled attribute: {host.Measurement.MeasurementEnabledAttribute.Tag}");
            Console.WriteLine($"  data capture: {string.Join(", ", host.Measurement.GetDataCaptureConfigurationAttributesTag())}");

            var builder = new SettingsPanelBuilder();
            var attributeCollections = new Dictionary<string, IRepeatedAttributesCollection>();
            Console.WriteLine("Settings panel, tier 1");
            Print(host.Measurement.SettingsPanel.CreateTier1ViewModelAttributes(builder, host.Attributes, attributeCollections));
            var settingsPanel = (IMeasurementSettingsPanelMultipleMeasurements)host.Measurement.SettingsPanel;
            foreach (IInstrumentPanelsTierTwoListItem item in settingsPanel.CreateTierTwoListItems(builder, host.Attributes, attributeCollections))
            {
                Console.WriteLine($"  tier 2: {item.ShortName} ({item.Name})");
                Print(item.CreateViewModelAttributes());
            }

            Console.WriteLine("Results");
            IMeasurementResultsFormatter formatter = host.Measurement.CreateResultsFormatter();
            foreach (IDriverAttribute result in host.ShownResults())
            {
                Console.WriteLine($"  {result.Name} = {formatter.Format(result)}");
            }

            Console.WriteLine("Traces (* default-visible)");
            foreach (ITrace trace in host.AvailableTraces())
            {
                string mark = host.Measurement.DefaultVisibleTraces.Contains(trace) ? "*" : " ";
                Console.WriteLine($"  {mark} {trace.Name}: {string.Join(" ", ((IEnumerable)trace.Attribute.Value).Cast<object>())}");
            }
        }

        private static void Print(IEnumerable<IViewModelAttribute> viewModelAttributes)
        {
            foreach (IViewModelAttribute viewModelAttribute in viewModelAttributes)
            {
                Console.WriteLine($"    [{viewModelAttribute.Label}] {string.Join(", ", viewModelAttribute.Attributes.Select(attribute => attribute.Name))}");
            }
        }
    }
}
