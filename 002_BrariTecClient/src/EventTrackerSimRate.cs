/*
 * Plays a sound when the simulation rate changes, if enabled, and writes the enable setting to the
 * local configuration every time it is set.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;
using System;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class EventTrackerSimRate : BaseViewModel
    {
        private bool _playSound;
        /// <summary>
        /// Null until the first Compute. On that call null differs from the rate, so a first rate
        /// of 1 plays the ok sound. Any other first rate plays nothing, because comparisons with
        /// null are false.
        /// </summary>
        private double? _lastSimRate;

        public bool PlaySound
        {
            get
            {
                return _playSound;
            }
            set
            {
                _playSound = value;
                OnPropertyChanged(nameof(PlaySound));
            }
        }

        public EventTrackerSimRate()
        {
            // Going through the property setter raises OnPropertyChanged, which saves the
            // configuration right away.
            PlaySound = LocalConf.Current.PlaySoundOnSimRateChanged;
        }

        public void Compute(SimAircraftStatus e)
        {
            if (_lastSimRate != e.SimulationRate && PlaySound)
            {
                // A return to rate 1 takes priority over direction: going from 4 to 1 plays the ok
                // sound, not the exited sound.
                if (e.SimulationRate == 1)
                {
                    Helper.PlaySound("Resources\\Sounds\\ok2.mp3", true, -1);
                }
                else if (e.SimulationRate > _lastSimRate)
                {
                    Helper.PlaySound("Resources\\Sounds\\poi_area_entered.mp3", true, -1);
                }
                else if (e.SimulationRate < _lastSimRate)
                {
                    Helper.PlaySound("Resources\\Sounds\\poi_area_exited.mp3", true, -1);
                }
            }

            _lastSimRate = e.SimulationRate;
        }

        protected override void OnPropertyChanged(String propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(PlaySound))
            {
                // Saved with force on every set, even when the value is unchanged.
                LocalConf.Current.PlaySoundOnSimRateChanged = PlaySound;
                LocalConf.Current.Save(force: true);
            }
        }
    }
}
