/*
 * Manages the active simulator connector and turns aircraft data read from the simulator into
 * AircraftAddon objects. SelectSimConnector creates a connector for the chosen simulator.
 * StartConnectToSim connects it and subscribes to its connect and disconnect events, which refresh
 * the sim status view. StopConnectToSim unsubscribes, disconnects and clears it, and
 * SwitchConnector runs these three in that order. DetectAircraftAddonFromSim reads the loaded
 * aircraft locally, asks the server for its addon record and shows a message for each reason the
 * aircraft cannot be used. ClassifyPayload assigns a payload category from keywords in the payload
 * name.
 */
using System;
using System.Linq;
using System.Windows;
using BrariTec.Api;
using BrariTec.SharedBusiness;

namespace BrariTec.Client
{
    public class SimLinkManager
    {
        /// <summary>
        /// Set by SelectSimConnector and set to null by StopConnectToSim.
        /// ResetAircraftPositionInSim and StopConnectToSim check it for null, but the read methods
        /// call it directly.
        /// </summary>
        public ISimConnector SimConnector { get; set; }
        public SimLinkManager()
        {
        }

        /// <summary>
        /// Each check below runs in turn, and the first one that fails shows its message on the UI
        /// thread through Dispatcher.Invoke and returns null. A non-null result is therefore a
        /// server addon that passed every check, including those on its aircraft type. A null
        /// argument selects the built-in default text.
        /// </summary>
        public AircraftAddon DetectAircraftAddonFromSim(String noSimDisplay = null, String noAircraftLoadedDisplay = null)
        {
            if (noSimDisplay == null) noSimDisplay = "No simulator detected. Please start your simulator and try again.";
            if (noAircraftLoadedDisplay == null) noAircraftLoadedDisplay = "No active aircraft found in your simulator.";

            // In the VA management console build, X-Plane is refused before the connector is
            // touched, the same condition StartConnectToSim uses to skip connecting.
            if (App.VA_EXE && LocalConf.Current.SimConnector == (int)SimConnectorEnum.XPlane)
            {
                (Application.Current.Dispatcher).Invoke(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "X-Plane sim connection not available in VA Management Console.");
                });
                return null;
            }
            if (!SimConnector.IsConnected())
            {
                (Application.Current.Dispatcher).Invoke(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, noSimDisplay);
                }
                );
                return null;

            }
            // The true argument lets the local read show its own warning for a zero empty weight.
            // In that case it returns null, so the user then also sees the no-aircraft message
            // below.
            AircraftAddon simAddon = GetAircraftAddonFromSim(true);

            if (simAddon == null)
            {
                (Application.Current.Dispatcher).Invoke(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, noAircraftLoadedDisplay);
                }
                );
                return null;
            }
            // Runs only after a local read has succeeded. A failed call or a result without
            // content is reported to the user and null is returned.
            WSBrariTecResult<AircraftAddon> r = GlobalData.Instance.SoapClient.GetAircraftAddon(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, simAddon, GlobalData.Instance.People.UserID.Value);

            // A null result object and a result with null Content are treated the same, as a
            // server failure.
            AircraftAddon addon = r != null ? r.Content : null;
            if (addon == null)
            {
                (Application.Current.Dispatcher).Invoke(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "The aircraft addon could not be retrieved from the server. Please try again later.");
                }
                );
                return null;
            }
            // An addon the user has not tested is offered a test flight. Whether the user answers
            // Yes or No, the method still returns null, so the addon is not used in this call.
            if (addon.TestedByUser == false)
            {
                (Application.Current.Dispatcher).Invoke(() =>
                    {
                        if (MessageBox.Show(Application.Current.MainWindow, "You are the first submitting this Aircraft addon. \r\nYou have to complete a 20 min test flight to validate this Aircraft.\r\nDo you want to start it now ?", "Test flight (" + addon.Id + ")", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            Navigation.NavigateToTestAircraft();
                        }
                    }
                );
                return null;
            }
            // Disabled addons are split by whether a moderation date exists. Without one the addon
            // is awaiting moderation, and with one it was moderated and disabled.
            if (addon.IsDisabled == true && addon.LastModerationDate.HasValue == false)
            {
                (Application.Current.Dispatcher).Invoke(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "This aircraft addon has been imported and will be moderated.\r\nYou cannot use it for now.", "Aircraft addon being moderated (" + addon.Id + ")", MessageBoxButton.OK);
                }
                );
                return null;
            }
            if (addon.IsDisabled == true && addon.LastModerationDate.HasValue == true)
            {
                (Application.Current.Dispatcher).Invoke(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "This aircraft addon has been moderated and is disabled.\r\nYou cannot use it. " + addon.ModerationComment, "Aircraft addon Disabled (" + addon.Id + ")", MessageBoxButton.OK);
                }
                );
                return null;
            }
            // The same two-way moderation split as above, applied to the addon's aircraft type.
            if (addon.AircraftType.IsDisabled == true && addon.AircraftType.LastModerationDate.HasValue == false)
            {
                (Application.Current.Dispatcher).Invoke(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "This aircraft type has been imported and will be moderated.\r\nYou cannot use it for now.", "Aircraft type being moderated (" + addon.AircraftType.Id + ")", MessageBoxButton.OK);
                }
                );

                return null;
            }
            if (addon.AircraftType.IsDisabled == true && addon.AircraftType.LastModerationDate.HasValue == true)
            {
                (Application.Current.Dispatcher).Invoke(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "This aircraft type has been moderated and is disabled.\r\nYou cannot use it. " + addon.ModerationComment, "Aircraft type Disabled (" + addon.AircraftType.Id + ")", MessageBoxButton.OK);
                }
                );

                return null;
            }
            return addon;
        }

        /// <summary>
        /// A value not listed falls into default and leaves the current SimConnector as it was. It
        /// is neither replaced nor cleared. P3D and FS variants pass the enum value into their
        /// connector, so one connector class serves two simulators.
        /// </summary>
        public void SelectSimConnector(SimConnectorEnum connectorType)
        {
            switch (connectorType)
            {
                default:
                    break;
                case SimConnectorEnum.P3Dx32:
                case SimConnectorEnum.P3Dx64:
                    this.SimConnector = new P3DConnector(connectorType);
                    break;

                case SimConnectorEnum.FSX:
                case SimConnectorEnum.FS2020:
                    this.SimConnector = new FSConnector(connectorType);
                    break;
                case SimConnectorEnum.XPlane:
                    // A null X-Plane directory path is replaced with an empty string and saved, so
                    // XPlaneConnector always receives a non-null path.
                    if (LocalConf.Current.XPlaneSimConnectorDirPath == null)
                    {
                        LocalConf.Current.XPlaneSimConnectorDirPath = "";
                        LocalConf.Current.Save(false);
                    }

                    this.SimConnector = new XPlaneConnector(LocalConf.Current.XPlaneSimConnectorDirPath);
                    break;

            }
        }

        /// <summary>
        /// The status view is refreshed before anything else, so it updates even when the method
        /// returns early or the connect fails.
        /// </summary>
        public void StartConnectToSim()
        {
            VMSimStatus.Instance.UpdateSimStatus();

            if (App.VA_EXE && LocalConf.Current.SimConnector == (int)SimConnectorEnum.XPlane)
                return;

            try
            {
                // The connector connects and gets its event handlers only when it reports itself
                // up to date. Otherwise it is left unconnected and no event is ever raised.
                if (this.SimConnector.IsUpToDate() == true)
                {
                    this.SimConnector.Connect();
                    this.SimConnector.SimConnected += SimConnector_SimConnected;
                    this.SimConnector.SimDisonnected += SimConnector_SimDisonnected;
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Handlers are removed before Disconnect, so this disconnect does not reach
        /// SimConnector_SimDisonnected. SwitchConnector refreshes the status itself afterwards.
        /// Clearing the field means a later start needs SelectSimConnector first.
        /// </summary>
        public void StopConnectToSim()
        {

            try
            {
                if (this.SimConnector != null)
                {
                    this.SimConnector.SimConnected -= SimConnector_SimConnected;
                    this.SimConnector.SimDisonnected -= SimConnector_SimDisonnected;
                    this.SimConnector.Disconnect();
                    this.SimConnector = null;
                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Each step has its own try, so a failing stop or select does not prevent the following
        /// steps. The final UpdateSimStatus runs in every case.
        /// </summary>
        public void SwitchConnector(SimConnectorEnum connectorType)
        {
            try { StopConnectToSim(); } catch (Exception) { }
            try { SelectSimConnector(connectorType); } catch (Exception) { }
            try { StartConnectToSim(); } catch (Exception) { }
            VMSimStatus.Instance.UpdateSimStatus();
        }

        /// <summary>
        /// Both event handlers only refresh the shared sim status view model. They are attached in
        /// StartConnectToSim and detached in StopConnectToSim.
        /// </summary>
        void SimConnector_SimConnected(object sender, EventArgs e)
        {
            VMSimStatus.Instance.UpdateSimStatus();
        }

        void SimConnector_SimDisonnected(object sender, EventArgs e)
        {
            VMSimStatus.Instance.UpdateSimStatus();
        }

        /// <summary>
        /// The call does nothing, without any message, when there is no connector or it is not
        /// connected.
        /// </summary>
        public void ResetAircraftPositionInSim(Aircraft aircaft, SimAircraftStatus simAircraft = null)
        {
            if (SimConnector != null)
            {
                if (SimConnector.IsConnected() == true)
                    SimConnector.WritePosition(aircaft, simAircraft);
            }
        }

        /// <summary>
        /// Performs the same mapping as GetAircraftAddonFromSim, but reports each failure as an
        /// exception instead of returning null. It shows no message box and does not catch errors
        /// from ReadAircraftAddon.
        /// </summary>
        public AircraftAddon GetAircraftAddonFromSimWithThrow()
        {
            if (this.SimConnector.IsConnected() == false)
                throw new Exception("Sim connector is not connected");
            SimAircraftAddon simAddon = this.SimConnector.ReadAircraftAddon();
            if (simAddon == null)
                throw new Exception("Sim addon not available");
            // A zero empty weight is rejected because ComputedMaxPayload below is derived from it.
            if (simAddon.EmptyWeight == 0)
                throw new Exception("Addon empty weight is 0 lbs.");
            AircraftAddon addon = new AircraftAddon();
            addon.AirFileName = simAddon.AircraftAirFile;
            addon.designSpeedVC = simAddon.DesignSpeedVC;
            addon.designSpeedVS0 = simAddon.DesignSpeedVS0;
            addon.designSpeedVS1 = simAddon.DesignSpeedVS1;
            // The seat count is clamped to at least 1, so a reported 0 or negative value becomes
            // 1.
            addon.ComputedSeats = Math.Max(1, simAddon.Seats);
            // Max payload is 90% of gross minus empty weight. For 10000 and 6000 lbs this gives
            // 4000 * 0.9 = 3600. Convert.ToInt32 rounds to the nearest integer, so 3601 * 0.9 =
            // 3240.9 becomes 3241.
            addon.ComputedMaxPayload = Convert.ToInt32((Convert.ToDouble(simAddon.MaximumGrossWeight - simAddon.EmptyWeight)) * 0.9);
            addon.designSpeedVC = simAddon.DesignSpeedVC;
            addon.estimatedCruiseFF = simAddon.EstimatedCruiseFF;
            addon.fuelType = simAddon.FuelType;
            addon.engineType = simAddon.EngineType;
            addon.DisplayName = simAddon.AircraftName;
            addon.TypeName = simAddon.AircraftType;
            addon.simulatorVersion = simAddon.SimulatorVersion;
            addon.numberOfEngines = simAddon.NumberOfEngines;
            addon.emptyWeight = simAddon.EmptyWeight;
            addon.maximumGrossWeight = simAddon.MaximumGrossWeight;
            addon.FuelTotalCapacityInGallons = simAddon.FuelTotalCapacity;
            addon.estimatedCruiseFF = simAddon.EstimatedCruiseFF;
            return addon;
        }

        /// <summary>
        /// Returns null when the connector is not connected, when no addon is read, when the empty
        /// weight is zero, or when reading throws. A thrown exception is logged rather than raised.
        /// showWarning only controls the zero-weight message, which is shown directly without the
        /// Dispatcher or an owner window.
        /// </summary>
        public AircraftAddon GetAircraftAddonFromSim(bool showWarning = true)
        {
            AircraftAddon addon = null;
            if (this.SimConnector.IsConnected() == true)
            {
                SimAircraftAddon simAddon = null;
                try
                {
                    simAddon = this.SimConnector.ReadAircraftAddon();
                    if (simAddon == null)
                        return null;
                    if (simAddon.EmptyWeight == 0)
                    {
                        if (showWarning == true)
                            MessageBox.Show("The aircraft can not be imported. \r\nIf you are flying with X-Plane, make sure you are using BrariTec X-Plane Connector (in Options > Global Settings).\r\nDo not use the X-Plane XPUIPC to connect to BrariTec.");
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    App.LogException(ex);
                    return null;
                }
                addon = new AircraftAddon();
                addon.AirFileName = simAddon.AircraftAirFile;
                addon.designSpeedVC = simAddon.DesignSpeedVC;
                addon.designSpeedVS0 = simAddon.DesignSpeedVS0;
                addon.designSpeedVS1 = simAddon.DesignSpeedVS1;
                addon.ComputedSeats = Math.Max(1, simAddon.Seats);
                // The same 90% payload derivation as in GetAircraftAddonFromSimWithThrow. Both
                // mappings must be kept in step.
                addon.ComputedMaxPayload = Convert.ToInt32((Convert.ToDouble(simAddon.MaximumGrossWeight - simAddon.EmptyWeight)) * 0.9);
                addon.designSpeedVC = simAddon.DesignSpeedVC;
                addon.estimatedCruiseFF = simAddon.EstimatedCruiseFF;
                addon.fuelType = simAddon.FuelType;
                addon.engineType = simAddon.EngineType;
                addon.DisplayName = simAddon.AircraftName;
                addon.TypeName = simAddon.AircraftType;
                addon.simulatorVersion = simAddon.SimulatorVersion;
                addon.numberOfEngines = simAddon.NumberOfEngines;
                addon.emptyWeight = simAddon.EmptyWeight;
                addon.maximumGrossWeight = simAddon.MaximumGrossWeight;
                addon.FuelTotalCapacityInGallons = simAddon.FuelTotalCapacity;
                addon.estimatedCruiseFF = simAddon.EstimatedCruiseFF;
            }
            return addon;
        }

        /// <summary>
        /// Matches keywords in the lower-cased Name, and the first match wins, so the order of the
        /// checks decides the category. A null Name throws.
        /// </summary>
        public static void ClassifyPayload(SimPayload pType)
        {
            // Co-pilot is tested before pilot because "copilot" also contains "pilot". "Copilot
            // seat" becomes Copilot, while "Pilot" becomes Pilot.
            if (pType.Name.ToLower().Contains("co-pilot") || pType.Name.ToLower().Contains("copilot"))
            {
                pType.Category = SimPayloadCategory.Copilot;
                return;
            }
            if (pType.Name.ToLower().Contains("pilot"))
            {
                pType.Category = SimPayloadCategory.Pilot;
                return;
            }
            // Crew comes before the passenger keywords, so "Flight deck crew" becomes Crew even
            // though it also contains "deck".
            if (pType.Name.ToLower().Contains("crew"))
            {
                pType.Category = SimPayloadCategory.Crew;
                return;
            }

            if (pType.Name.ToLower().Contains("passenger") || pType.Name.ToLower().Contains("pax"))
            {
                pType.Category = SimPayloadCategory.Passenger;
                return;
            }
            if (pType.Name.ToLower().Contains("coach"))
            {
                pType.Category = SimPayloadCategory.Passenger;
                return;
            }
            if (pType.Name.ToLower().Contains("deck"))
            {
                pType.Category = SimPayloadCategory.Passenger;
                return;
            }
            if (pType.Name.ToLower().Contains("business"))
            {
                pType.Category = SimPayloadCategory.Passenger;
                return;
            }
            // Plain substring matching, so "Economy" matches "eco" and becomes Passenger.
            if (pType.Name.ToLower().Contains("eco"))
            {
                pType.Category = SimPayloadCategory.Passenger;
                return;
            }
            if (pType.Name.ToLower().Contains("class"))
            {
                pType.Category = SimPayloadCategory.Passenger;
                return;
            }
            // Any name with no keyword, including an empty one, falls through to Cargo.
            pType.Category = SimPayloadCategory.Cargo;
            return;
        }

    }
}
