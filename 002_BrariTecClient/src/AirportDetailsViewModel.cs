/*
 * Holds the state behind an airport details view: a busy flag with its message, the airport
 * identifier and a web address. The constructor stores the identifier and starts in the busy
 * state. Browse then turns the identifier into a SkyVector airport-page address for bound views to
 * load.
 */
using Microsoft.Win32;
using BrariTec.Api;
using System;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class AirportDetailsViewModel : BaseViewModel
    {
        private string _busyContent;
        private bool _isBusy;
        private string _airportID;
        private string _url;

        public string BusyContent
        {
            get
            {
                return _busyContent;
            }
            set
            {
                // Notifies only on a real change, so assigning the same text again raises no
                // event.
                if (_busyContent != value)
                {
                    _busyContent = value;
                    this.OnPropertyChanged("BusyContent");
                }
            }
        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                if (_isBusy != value)
                {
                    _isBusy = value;
                    this.OnPropertyChanged("IsBusy");
                }
            }
        }
        public AirportDetailsViewModel(String AirportID)
        {
            this.AirportID = AirportID;
            IsBusy = true;
        }

        public string AirportID
        {
            get
            {
                return _airportID;
            }
            set
            {
                // No change notification here, so bindings are not told of a new identifier;
                // Browse reads the field only when it is called.
                this._airportID = value;
                
            }
        }

        public string Url
        {
            get
            {
                return _url;
            }
            set
            {
                // Notifies on every assignment, so calling Browse again re-raises Url even when
                // the address is unchanged.
                this._url = value;
                this.OnPropertyChanged("Url");
            }
        }

        public void Browse()
        {
            // Concatenating a null identifier gives just the fixed prefix, since string
            // concatenation treats null as empty.
            Url = "https://skyvector.com/airport/" + _airportID;
        }
    }
}
