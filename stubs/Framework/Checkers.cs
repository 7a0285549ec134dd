// Stand-in for InstrumentStudio's RFmx framework (NI's host program, not rebuilt): the state checkers, which read
// the current attribute values, the range checkers, which coerce, the units checkers and the formatters.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public interface IStateChecker
    {
        /// <summary>
        /// Gets whether the attribute shows, from the current values of the attributes, by tag.
        /// </summary>
        bool IsEnabled(IDictionary<string, IDriverAttribute> attributes);
    }

    public sealed class DefaultStateChecker : IStateChecker
    {
        public bool IsEnabled(IDictionary<string, IDriverAttribute> attributes)
        {
            return true;
        }
    }

    /// <summary>
    /// On when all its checkers are.
    /// </summary>
    public class VisibilityStateChecker : IStateChecker
    {
        private readonly IEnumerable<IStateChecker> stateCheckers;

        public VisibilityStateChecker(IEnumerable<IStateChecker> stateCheckers)
        {
            this.stateCheckers = stateCheckers;
        }

        public bool IsEnabled(IDictionary<string, IDriverAttribute> attributes)
        {
            return this.stateCheckers.All(stateChecker => stateChecker.IsEnabled(attributes));
        }
    }

    /// <summary>
    /// On when the attribute of the tag holds one of the values given.
    /// </summary>
    public class AttributeValueStateChecker<T> : IStateChecker
    {
        private readonly string tag;
        private readonly T[] values;

        public AttributeValueStateChecker(string tag, params T[] values)
        {
            this.tag = tag;
            this.values = values;
        }

        public bool IsEnabled(IDictionary<string, IDriverAttribute> attributes)
        {
            return attributes[this.tag].Value is T value && this.values.Contains(value);
        }
    }

    public interface IRangeChecker
    {
        object Coerce(object value);
    }

    public class RangeChecker<T> : IRangeChecker where T : INumber<T>
    {
        public RangeChecker(T minimum, T maximum)
        {
            this.Minimum = minimum;
            this.Maximum = maximum;
        }

        public T Minimum { get; }

        public T Maximum { get; }

        public object Coerce(object value)
        {
            return T.Clamp((T)value, this.Minimum, this.Maximum);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}..{1}", this.Minimum, this.Maximum);
        }
    }

    public sealed class DefaultIntegerRangeChecker : RangeChecker<int>
    {
        public DefaultIntegerRangeChecker(int minimum, int maximum)
            : base(minimum, maximum)
        {
        }
    }

    public sealed class DefaultDoubleRangeChecker : RangeChecker<double>
    {
        public DefaultDoubleRangeChecker(double minimum, double maximum)
            : base(minimum, maximum)
        {
        }
    }

    public sealed class DefaultMetricUnitsChecker
    {
        public DefaultMetricUnitsChecker(Units units)
        {
            this.Units = units;
        }

        public Units Units { get; }
    }

    public interface IFormatter
    {
        string Format(double value);
    }

    /// <summary>
    /// Formats hertz with an SI prefix.
    /// </summary>
    public sealed class FrequencyFormatter : IFormatter
    {
        private static readonly string[] Prefixes = { string.Empty, "k", "M", "G" };

        public string Format(double value)
        {
            int prefix = 0;
            while (Math.Abs(value) >= 1000 && prefix < Prefixes.Length - 1)
            {
                value /= 1000;
                prefix++;
            }

            return string.Format(CultureInfo.InvariantCulture, "{0:0.###} {1}Hz", value, Prefixes[prefix]);
        }
    }

    public sealed class PercentageFormatter : IFormatter
    {
        public string Format(double value)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:0.###} %", value);
        }
    }

    public sealed class LogUnitsFormatter : IFormatter
    {
        public string Format(double value)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:0.##} dB", value);
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>
    /// On when the measurement enabled attribute of the tag is true.
    /// </summary>
    public sealed class MeasurementResultStateChecker : AttributeValueStateChecker<bool>
    {
        public MeasurementResultStateChecker(string measurementEnabledTag)
            : base(measurementEnabledTag, true)
        {
        }
    }

    /// <summary>
    /// On when both the measurement and its traces are enabled.
    /// </summary>
    public sealed class MeasurementTraceStateChecker : VisibilityStateChecker
    {
        public MeasurementTraceStateChecker(string measurementEnabledTag, string traceEnabledTag)
            : base(new[] { new MeasurementResultStateChecker(measurementEnabledTag), new MeasurementResultStateChecker(traceEnabledTag) })
        {
        }
    }

    /// <summary>
    /// On when the mode's packet standard is one of the standards given.
    /// </summary>
    public sealed class StandardBasedPacketStateChecker : AttributeValueStateChecker<Standard>
    {
        public StandardBasedPacketStateChecker(params Standard[] standards)
            : base(AttributeTag.PacketStandard.ToString(), standards)
        {
        }
    }

    /// <summary>
    /// On when the mode's payload bit pattern is one of the patterns given.
    /// </summary>
    public sealed class PayloadBitPatternStateChecker : AttributeValueStateChecker<PayloadBitPattern>
    {
        public PayloadBitPatternStateChecker(params PayloadBitPattern[] payloadBitPatterns)
            : base(AttributeTag.PayloadBitPattern.ToString(), payloadBitPatterns)
        {
        }
    }
}
