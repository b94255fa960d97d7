/*
 * Shows a filterable list of merchandise types and tracks the selected one for binding. The
 * constructor wraps every type from IndustryBusiness.AllMerchandiseTypes once into
 * _allMerchandiseTypes and then fills the bound MerchandiseTypes collection. Each later change to
 * the TextFilter dependency property re-runs the same filtering over that full master list, so
 * narrowing and then widening the filter loses no entry.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCMerchandiseTypes.xaml
    /// </summary>
    public partial class UCMerchandiseTypes : UserControl
    {
        public static readonly DependencyProperty SelectedMerchandiseTypeProperty =
            DependencyProperty.Register("SelectedMerchandiseType", typeof(VMMerchandiseType), typeof(UCMerchandiseTypes));

        public VMMerchandiseType SelectedMerchandiseType 
        {
            get
            {
                return (VMMerchandiseType)GetValue(SelectedMerchandiseTypeProperty);
            }
            set
            {
                SetValue(SelectedMerchandiseTypeProperty, value);
            }
        }

        public static readonly DependencyProperty TextFilterProperty =
            DependencyProperty.Register("TextFilter", typeof(string), typeof(UCMerchandiseTypes));

        public string TextFilter
        {
            get
            {
                return (string)GetValue(TextFilterProperty);
            }
            set
            {
                SetValue(TextFilterProperty, value);
            }
        }

        /// <summary>
        /// Emptied and refilled in place on each filter pass rather than replaced, so bindings keep
        /// the same instance.
        /// </summary>
        public ObservableRangeCollection<VMMerchandiseType> MerchandiseTypes { get; set; }
        /// <summary>
        /// Unfiltered master list built once in the constructor; every filter pass starts from it.
        /// </summary>
        private List<VMMerchandiseType> _allMerchandiseTypes;

        public UCMerchandiseTypes()
        {
            InitializeComponent();

            MerchandiseTypes = new ObservableRangeCollection<VMMerchandiseType>();
            _allMerchandiseTypes = IndustryBusiness.AllMerchandiseTypes
                .Select(t => new VMMerchandiseType(t)).ToList();
            foreach (VMMerchandiseType merch in _allMerchandiseTypes)
                merch.SetParentVM(this);

            // TextFilter is still null here, so all types are shown and the first one becomes the
            // selection, or null when the list is empty.
            ComputeDisplayedMerchandiseTypes(true);
        }

        private void ComputeDisplayedMerchandiseTypes(bool init)
        {
            List<VMMerchandiseType> merchTypes = _allMerchandiseTypes;

            // A null, empty or whitespace-only filter shows everything. Matching is a
            // case-insensitive substring test on the display name, and only the filter is trimmed,
            // so " Oil " matches "Crude oil".
            if (!string.IsNullOrWhiteSpace(TextFilter))
            {
                merchTypes = merchTypes.Where(t => t.TradingHallDisplayName.ToLower().Contains(TextFilter.ToLower().Trim())).ToList();
            }

            MerchandiseTypes.Clear();
            MerchandiseTypes.AddRange(merchTypes);

            // Only the initial pass picks a selection; later filter changes leave
            // SelectedMerchandiseType as it was.
            if (init)
                SelectedMerchandiseType = merchTypes.FirstOrDefault();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // This override runs for every dependency property change on the control, so the
            // property name picks out TextFilter.
            if (e.Property.Name == "TextFilter")
            {
                ComputeDisplayedMerchandiseTypes(false);
            }
        }
    }
}
