/*
 * Backs the machines encyclopedia: a filtered list of machine types, one selected type, and an
 * optional machine-specific panel placed in a host Border. Init fetches the food-rations
 * merchandise type through the SOAP client. It then wraps every machine type in a VMMachineType on
 * the UI thread and builds the displayed list. The OnPropertyChanged override links the pieces: a
 * new SelectedMachineType marks IsSelected on the displayed items and refreshes the panel, while a
 * new TextFilter rebuilds the list. The panel can only appear once SetupSpecificMachineDataUC has
 * supplied the Border.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMEncyclopediaMachines : BaseViewModel
    {
        private VMMachineType? _selectedMachineType;
        public VMMachineType? SelectedMachineType
        {
            get { return _selectedMachineType; }
            set { _selectedMachineType = value; OnPropertyChanged("SelectedMachineType"); }
        }
        private string? _textFilter;
        public string? TextFilter
        {
            get { return _textFilter; }
            set { _textFilter = value; OnPropertyChanged("TextFilter"); }
        }

        /// <summary>
        /// Null until Init runs; filtering is skipped before then.
        /// </summary>
        private List<VMMachineType>? _allMachineTypes;

        public ObservableRangeCollection<VMMachineType> MachineTypes { get; set; }

        private Border? _machineSpecificDataBorder;

        public BaseCommand NavigateToProductionChainsPDFCommand { get; set; }

        public VMEncyclopediaMachines()
        {
            MachineTypes = new ObservableRangeCollection<VMMachineType>();
            NavigateToProductionChainsPDFCommand = new BaseCommand(() => Navigation.NavigateToExternalUrl("https://auth.example/content/production_chains.pdf", true));
        }

        public void Init(List<MachineType> allMachineTypes)
        {
            // Fetched on the calling thread; only the collection work below goes through
            // InvokeOnUIThread.
            var merchandiseTypeFoodRations = SoapClient.GetMerchandiseType(this.AccessParams, this.CurrentCompany.Id, MerchandiseTypeShortId.FoodRations).Content;
            InvokeOnUIThread(() =>
            {
                _allMachineTypes = allMachineTypes.Select(t => new VMMachineType(this, merchandiseTypeFoodRations, t)).ToList();
                ComputeDisplayedMachineTypes();
            });
        }

        public override bool CanDetach()
        {
            return true;
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "SelectedMachineType")
            {
                foreach (var machineType in MachineTypes)
                {
                    // Only items currently in MachineTypes are updated; types hidden by the filter
                    // are not touched.
                    machineType.IsSelected = SelectedMachineType == machineType;
                }
                UpdateSpecificDataUC();
            }
            else if (propertyName == "TextFilter")
            {
                ComputeDisplayedMachineTypes();
            }
        }

        public void SetupSpecificMachineDataUC(Border border)
        {
            _machineSpecificDataBorder = border;
            UpdateSpecificDataUC();
        }

        private void UpdateSpecificDataUC()
        {
            // Before SetupSpecificMachineDataUC there is nowhere to show the panel, so selection
            // changes do nothing here.
            if (_machineSpecificDataBorder == null)
            {
                return;
            }
            if (SelectedMachineType == null)
            {
                _machineSpecificDataBorder.Visibility = System.Windows.Visibility.Collapsed;
                _machineSpecificDataBorder.Child = null;
                return;
            }

            System.Windows.UIElement? specificDataUC = null;
            // Only hunting camps have a specific panel; every other type leaves it null, and the
            // Border collapses.
            switch (SelectedMachineType.MachineType.ShortId)
            {
                case MachineTypeShortId.HuntingCamp:
                    specificDataUC = new UCHuntingCampSpecificData();
                    break;
                case MachineTypeShortId.LoggingCamp:
                case MachineTypeShortId.Sawmill:
                default:
                    break;
            }

            _machineSpecificDataBorder.Child = specificDataUC;
            if (specificDataUC == null)
            {
                _machineSpecificDataBorder.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                _machineSpecificDataBorder.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void ComputeDisplayedMachineTypes()
        {
            // The selection is captured by id before the list is cleared, so it can be matched
            // again among the rebuilt items.
            var selectedMachineTypeId = SelectedMachineType?.MachineType?.Id;
            if (_allMachineTypes == null)
            {
                return;
            }
            var displayedMachineTypes = _allMachineTypes;
            if (!string.IsNullOrWhiteSpace(TextFilter))
            {
                // Case-insensitive substring match against the trimmed filter; for example " saw "
                // matches "Sawmill". A blank or whitespace-only filter shows all types.
                displayedMachineTypes = _allMachineTypes.Where(t => t.MachineType.Name.ToLower().Contains(TextFilter.ToLower().Trim())).ToList();
            }
            InvokeOnUIThread(() =>
            {
                MachineTypes.Clear();
                MachineTypes.AddRange(displayedMachineTypes);
                // If the previous type is filtered out this yields null, and the fallback below
                // picks the first displayed type. With nothing displayed, the selection stays null
                // and the panel collapses.
                if (selectedMachineTypeId != null)
                {
                    SelectedMachineType = MachineTypes.FirstOrDefault(t => t.MachineType.Id == selectedMachineTypeId);
                }

                if (SelectedMachineType == null)
                {
                    SelectedMachineType = MachineTypes.FirstOrDefault();
                }
            });
        }
    }
}
