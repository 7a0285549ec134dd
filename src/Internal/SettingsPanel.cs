using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.BT.ModAcc.Internal
{
    /// <summary>
    /// Builds the ModAcc settings panel. Tier one shows the averaging settings, and tier two shows
    /// the same settings again among its groups.
    /// </summary>
    internal class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        #region Members

        private const string AveragingTier2GroupLabel = "Averaging";
        private const string AdvancedGroup = "Advanced";

        /// <summary>
        /// Each inner array is one row of tier one, and its entries are the columns of that row, as
        /// the selection in CreateTier1ViewModelAttributes reads it.
        /// </summary>
        private static readonly AttributeTag[][] Tier1Tags =
        {
            new[]
            {
                AttributeTag.AveragingEnabled,
                AttributeTag.AveragingCount,
            }
        };

        private static readonly AttributeTag[] Tier2Tags =
        {
            AttributeTag.ModAccMeasurementLocation,
            AttributeTag.ModAccMeasurementOffset,
        };

        private static readonly AttributeTag[] Tier2AveragingTags =
        {
            AttributeTag.AveragingEnabled,
            AttributeTag.AveragingCount,
        };

        private static readonly AttributeTag[] Tier2AdvancedTags =
        {
            AttributeTag.AllTracesEnabled,
        };

        /// <summary>
        /// Groups are keyed by their label, and the empty label holds the tags shown outside any
        /// labelled group. Tags go to the builder as their enum member names, so renaming an
        /// AttributeTag member changes the string handed over.
        /// </summary>
        private static readonly Dictionary<string, IList<string>> Tier2GroupAttributesDictionary =
            new Dictionary<string, IList<string>>
            {
                {
                    string.Empty,
                    Tier2Tags.Select(x => x.ToString()).ToList()
                },
                {
                    AveragingTier2GroupLabel,
                    Tier2AveragingTags.Select(x => x.ToString()).ToList()
                },
                {
                    AdvancedGroup,
                    Tier2AdvancedTags.Select(x => x.ToString()).ToList()
                }
            };

        #endregion

        public SettingsPanel()
        {
            // Do nothing.
        }

        #region Methods

        #region Public Methods

        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            return tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
                Tier1Tags.Select(row => row.Select(column => column.ToString())),
                attributeDictionary);
        }

        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            // The list is built only when the delegate is invoked, from attributeDictionary as it
            // stands at that time.
            ViewModelAttributeListCreatorDelegate singleMeasurementAttributeGroup = () =>
            {
                var viewModelAttributes = new List<IViewModelAttribute>();

                viewModelAttributes.AddRange(
                    tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(
                        attributeDictionary,
                        Tier2GroupAttributesDictionary));

                return viewModelAttributes;
            };

            // Only one tier-two item is returned, since this panel covers the single ModAcc
            // measurement.
            return new IInstrumentPanelsTierTwoListItem[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(
                    Strings.ModAcc,
                    Measurement.MeasurementName,
                    singleMeasurementAttributeGroup),
            };
        }

        #endregion

        #endregion
    }
}
