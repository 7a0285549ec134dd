/*
 * Builds the list of six driver attributes that configure the modulation accuracy measurement.
 * Each one comes from an AttributeFactory call that shares read-write access, immediate coercion,
 * the BTSignal key mapped to 0 and the ModAcc folder. Measurement.CreateAttributes calls this each
 * time it needs attributes. The tags given here are what Measurement uses to find the enabled
 * attribute and to pick the averaging attributes for data capture.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.BT.ModAcc.Internal
{
    internal static class MeasurementAttributes
    {
        // Ensure this matches the name of the UI xml file for each measurement.
        private const string MeasurementFolder = "ModAcc";

        /// <summary>
        /// List order follows the Add calls, with the measurement-enabled attribute first, and each
        /// call allocates a new list.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();

            // Uses Measurement's static name and identifier and the same tag string that
            // Measurement keeps in measurementEnabledTag, so that lookup finds this entry.
            attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.CoerceImmediate,
                    Measurement.MeasurementEnabledAttributeIdentifier,
                    11550726,
                    new Dictionary<string, int>() { { "BTSignal", 0 } },
                    true,
                    false,
                    Measurement.MeasurementName,
                    AttributeTag.ModulationAccuracyMeasurementEnabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    false));

            // Offers three synchronization choices keyed by the long values 0 through 2, each
            // paired with the display name shown in the dictionary.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.CoerceImmediate,
                11550763,
                new Dictionary<string, int>() { { "BTSignal", 0 } },
                true,
                false,
                "Burst Synchronization Type",
                AttributeTag.BurstSynchronizationType.ToString(),
                MeasurementFolder,
                new DefaultStateChecker(),
                new Dictionary<long, string>()
                {
                    { 0L, "None" },
                    { 1L, "Preamble" },
                    { 2L, "Sync Word" }
                },
                1L,
                true,
                false));

            // Its state checker is built from the Br standard alone, unlike the other attributes
            // here, which use DefaultStateChecker.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.CoerceImmediate,
                    11550723,
                    new Dictionary<string, int>() { { "BTSignal", 0 } },
                    true,
                    false,
                    "I/Q Origin Offset Correction Enabled",
                    AttributeTag.IqOriginOffsetCorrectionEnabled.ToString(),
                    MeasurementFolder,
                    new StandardBasedPacketStateChecker(new[] { Standard.Br }),
                    false,
                    true));
            // Averaging Enabled and Averaging Count carry the two tags listed in Measurement's
            // data-capture configuration set, so both are applied as data capture configuration.
            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.CoerceImmediate,
                    11550724,
                    new Dictionary<string, int>() { { "BTSignal", 0 } },
                    true,
                    false,
                    "Averaging Enabled",
                    AttributeTag.AveragingEnabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    false,
                    true));
            // The range checker accepts 1 through Int32.MaxValue, so a count of zero or a negative
            // count falls outside its range, and the units checker treats the value as unitless.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                            AttributeAccess.ReadWrite,
                            UpdateBehavior.CoerceImmediate,
                            11550725,
                            new Dictionary<string, int>() { { "BTSignal", 0 } },
                            true,
                            false,
                            "Averaging Count",
                            AttributeTag.AveragingCount.ToString(),
                            MeasurementFolder,
                            new DefaultStateChecker(),
                            10,
                            new DefaultMetricUnitsChecker(Units.Unitless),
                            new DefaultIntegerRangeChecker(1, Int32.MaxValue),
                            true));
            attributes.Add(AttributeFactory.CreateBooleanAttribute(
                    AttributeAccess.ReadWrite,
                    UpdateBehavior.CoerceImmediate,
                    11550726,
                    new Dictionary<string, int>() { { "BTSignal", 0 } },
                    true,
                    false,
                    "All Traces Enabled",
                    AttributeTag.AllTracesEnabled.ToString(),
                    MeasurementFolder,
                    new DefaultStateChecker(),
                    true,
                    true));
            // Returned as the filled list, so callers receive all six attributes already built
            // rather than a deferred sequence.
            return attributes;
        }
    }
}
