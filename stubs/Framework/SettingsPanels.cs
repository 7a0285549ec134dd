// Stand-in for InstrumentStudio's RFmx framework (NI's host program, not rebuilt): the settings panel parts and
// the tier builders, which lay out the attributes whose tags they are given and skip tags that no attribute carries.
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public delegate IEnumerable<IViewModelAttribute> ViewModelAttributeListCreatorDelegate();

    /// <summary>
    /// A laid-out row of tier 1 or group of tier 2: its label and the attributes it shows.
    /// </summary>
    public interface IViewModelAttribute
    {
        string Label { get; }

        IReadOnlyList<IDriverAttribute> Attributes { get; }
    }

    public interface ITierOneSettingsPanelBuilder
    {
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(
            IEnumerable<IEnumerable<string>> tags,
            Dictionary<string, IDriverAttribute> attributeDictionary);
    }

    public interface ITierTwoSettingsPanelBuilder
    {
        IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IList<string>> groupAttributesDictionary);
    }

    public interface IInstrumentPanelsTierTwoListItem
    {
        string ShortName { get; }

        string Name { get; }

        IEnumerable<IViewModelAttribute> CreateViewModelAttributes();
    }

    public interface IMeasurementSettingsPanel
    {
        IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    public interface IMeasurementSettingsPanelMultipleMeasurements : IMeasurementSettingsPanel
    {
        IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(
            ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    public sealed class ViewModelAttribute : IViewModelAttribute
    {
        public ViewModelAttribute(string label, IReadOnlyList<IDriverAttribute> attributes)
        {
            this.Label = label;
            this.Attributes = attributes;
        }

        public string Label { get; }

        public IReadOnlyList<IDriverAttribute> Attributes { get; }
    }

    public sealed class SettingsPanelBuilder : ITierOneSettingsPanelBuilder, ITierTwoSettingsPanelBuilder
    {
        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(
            IEnumerable<IEnumerable<string>> tags,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tags.Select(row => new ViewModelAttribute(string.Empty, LayOut(row, attributeDictionary))).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IList<string>> groupAttributesDictionary)
        {
            return groupAttributesDictionary.Select(group => new ViewModelAttribute(group.Key, LayOut(group.Value, attributeDictionary))).ToList();
        }

        private static IReadOnlyList<IDriverAttribute> LayOut(IEnumerable<string> tags, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tags.Where(attributeDictionary.ContainsKey).Select(tag => attributeDictionary[tag]).ToList();
        }
    }

    public static class InstrumentPanelsTierTwoListItemFactory
    {
        public static IInstrumentPanelsTierTwoListItem CreateInstrumentPanelsTierTwoListItem(
            string shortName,
            string name,
            ViewModelAttributeListCreatorDelegate viewModelAttributeListCreator)
        {
            return new InstrumentPanelsTierTwoListItem(shortName, name, viewModelAttributeListCreator);
        }

        private sealed class InstrumentPanelsTierTwoListItem : IInstrumentPanelsTierTwoListItem
        {
            private readonly ViewModelAttributeListCreatorDelegate viewModelAttributeListCreator;

            public InstrumentPanelsTierTwoListItem(string shortName, string name, ViewModelAttributeListCreatorDelegate viewModelAttributeListCreator)
            {
                this.ShortName = shortName;
                this.Name = name;
                this.viewModelAttributeListCreator = viewModelAttributeListCreator;
            }

            public string ShortName { get; }

            public string Name { get; }

            public IEnumerable<IViewModelAttribute> CreateViewModelAttributes()
            {
                return this.viewModelAttributeListCreator();
            }
        }
    }
}
