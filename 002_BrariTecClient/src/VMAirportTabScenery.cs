/*
 * Manages the scenery of one airport, or of a single factory machine, for editing on a map and
 * previewing in a connected simulator. Machines, containers, decorations, terrain markers, the
 * base camp and the parking are each wrapped in a nested VMSceneryObject subclass. Those wrappers
 * are grouped into SceneryObjectsGroups for the list, and the visible ones go into
 * MapSceneryObjects for the map. Load does its SoapClient calls on the calling thread, then
 * marshals every bound-collection update to the UI thread. Once a wrapper calls SetInited, its
 * property changes keep Heading and HeadingSlide in sync and add or remove it from the parent's
 * map collection. They also recompute its distance from the airport and change the parent's
 * selection. SetMap may run before or after Load, because ComputeEllipse returns early until a map
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls.Map;
using BrariTec.Api;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DataVisualization.Map;
using System.Windows.Media;
using BrariTec.SharedBusiness;
using System.Runtime.CompilerServices;
using Telerik.Windows.Data;
using Velopack;

namespace BrariTec.Client
{
    public class VMAirportTabScenery : BaseViewModel
    {
        /// <summary>
        /// Set to an object by its OnMouseDown and back to null by OnMouseUp, so it is non-null
        /// only while a drag is in progress.
        /// </summary>
        VMSceneryObject _draggedSceneryObject;
        public VMSceneryObject DraggedSceneryObject
        {
            get { return _draggedSceneryObject; }
            set
            {
                _draggedSceneryObject = value;
                OnPropertyChanged("DraggedSceneryObject");
            }
        }

        /// <summary>
        /// Decoration type used by CMDAddSelectedDecoration. Load sets it to the first type in name
        /// order, or null when the server returns none, and then the add command does nothing.
        /// </summary>
        AirportSceneryDecorationType _selectedDecorationType;
        public AirportSceneryDecorationType SelectedDecorationType
        {
            get { return _selectedDecorationType; }
            set
            {
                _selectedDecorationType = value;
                OnPropertyChanged("SelectedDecorationType");
            }
        }
        /// <summary>
        /// Written only by ComputeDecorationsMaxCount, as "count/40" text.
        /// </summary>
        string _decorationsMaxCountDisplay;
        public string DecorationsMaxCountDisplay
        {
            get { return _decorationsMaxCountDisplay; }
            set
            {
                _decorationsMaxCountDisplay = value;
                OnPropertyChanged("DecorationsMaxCountDisplay");
            }
        }
        /// <summary>
        /// False once Decorations holds 40 or more entries; recomputed after every add or delete.
        /// </summary>
        bool _canAddDecoration;
        public bool CanAddDecoration
        {
            get { return _canAddDecoration; }
            set
            {
                _canAddDecoration = value;
                OnPropertyChanged("CanAddDecoration");
            }
        }
        /// <summary>
        /// Written only by ComputeTerrainMarkersMaxCount, as "count/3" text.
        /// </summary>
        string _terrainMarkersMaxCountDisplay;
        public string TerrainMarkersMaxCountDisplay
        {
            get { return _terrainMarkersMaxCountDisplay; }
            set
            {
                _terrainMarkersMaxCountDisplay = value;
                OnPropertyChanged("TerrainMarkersMaxCountDisplay");
            }
        }
        /// <summary>
        /// False once TerrainMarkers holds 3 or more entries.
        /// </summary>
        bool _canAddTerrainMarker;
        public bool CanAddTerrainMarker
        {
            get { return _canAddTerrainMarker; }
            set
            {
                _canAddTerrainMarker = value;
                OnPropertyChanged("CanAddTerrainMarker");
            }
        }

        /// <summary>
        /// Plain lists, so the UI is not notified of changes to them. In single-machine mode, Load
        /// sets only Machines, and Containers, Decorations and TerrainMarkers stay null.
        /// </summary>
        public List<VMSceneryMachine> Machines { get; set; }
        public List<VMSceneryContainer> Containers { get; set; }
        public List<VMSceneryDecoration> Decorations { get; set; }
        public List<VMSceneryTerrainMarker> TerrainMarkers { get; set; }
        /// <summary>
        /// Ore merchandise types sorted by name. VMSceneryMachine.ComputeEfficiency reads this
        /// list, so it must be filled before any machine wrapper is constructed.
        /// </summary>
        public List<MerchandiseType> MerchandiseTypesOres { get; set; }

        /// <summary>
        /// One group per distinct GroupId, built through AddSceneryObject and RemoveSceneryObject.
        /// </summary>
        public ObservableRangeCollection<VMSceneryGroup> SceneryObjectsGroups { get; set; }
        /// <summary>
        /// Items drawn on the map. Load rebuilds it, and after SetInited each object adds or
        /// removes itself here when its IsDisplayed changes.
        /// </summary>
        public ObservableRangeCollection<VMSceneryObject> MapSceneryObjects { get; set; }
        public ObservableRangeCollection<AirportSceneryDecorationType> DecorationTypes { get; set; }
        /// <summary>
        /// Holds the single MapEllipse built by ComputeEllipse, which clears the collection before
        /// adding.
        /// </summary>
        public ObservableRangeCollection<object> EllipsesInformations { get; set; }

        public BaseCommand PreviewInSimCommand { get; set; }
        public BaseCommand PositionAircraftCommand { get; set; }
        public BaseCommand AddSelectedDecorationCommand { get; set; }
        public BaseCommand AddTerrainMarkerCommand { get; set; }

        public VMAirport ParentVM { get; set; }

        /// <summary>
        /// Set only by the factory/machine constructor; a non-null _machine makes Load take the
        /// single-machine branch.
        /// </summary>
        Machine _machine;
        Factory _factory;
        Airport _airport;

        public VMSceneryParking VMParking { get; set; }
        public VMSceneryBaseCamp VMBaseCamp { get; set; }

        /// <summary>
        /// Ids returned by the simulator for each previewed model, kept so
        /// RemovePreviewFromSimulator can take them out again.
        /// </summary>
        List<uint> _3dModelsIds;

        RadMap _map;
        /// <summary>
        /// Surface type at the airport reference point, fetched by Load and given to every terrain
        /// marker added by CMDAddTerrainMarker.
        /// </summary>
        MapSurfaceType _defaultTerrainMarkerSurfaceType;

        /// <summary>
        /// Creates the commands and empty collections; both other constructors chain here first, so
        /// these are never null.
        /// </summary>
        public VMAirportTabScenery()
        {
            _3dModelsIds = new List<uint>();

            PreviewInSimCommand = new BaseCommand(CMDPreviewInSim);
            PositionAircraftCommand = new BaseCommand(CMDPositionAircraft);
            AddSelectedDecorationCommand = new BaseCommand(CMDAddSelectedDecoration);
            AddTerrainMarkerCommand = new BaseCommand(CMDAddTerrainMarker);

            SceneryObjectsGroups = new ObservableRangeCollection<VMSceneryGroup>();
            MapSceneryObjects = new ObservableRangeCollection<VMSceneryObject>();
            DecorationTypes = new ObservableRangeCollection<AirportSceneryDecorationType>();
            EllipsesInformations = new ObservableRangeCollection<object>();
        }
        /// <summary>
        /// Airport mode. ParentVM is kept so scenery objects can ask it to re-evaluate its save
        /// button.
        /// </summary>
        public VMAirportTabScenery(VMAirport parentVM, Airport airport) : this()
        {
            ParentVM = parentVM;

            _airport = airport;
        }
        /// <summary>
        /// Single-machine mode. The airport comes from the local cache by the factory's AirportId,
        /// and ParentVM stays null, so the save-button call in ComputeIsInSceneryRadius does
        /// nothing.
        /// </summary>
        public VMAirportTabScenery(Factory factory, Machine machine) : this()
        {
            _airport = LocalAirportsCache.Instance.GetAirport(factory.AirportId);
            _factory = factory;
            _machine = machine;
        }
        public void Load()
        {
            List<MerchandiseType> allMerchandiseTypes = IndustryBusiness.AllMerchandiseTypes;
            // Computed before any VMSceneryMachine is created, because the machine constructor
            // calls ComputeEfficiency, which reads this list.
            MerchandiseTypesOres = allMerchandiseTypes.Where(t => t.IsOre).OrderBy(d => d.Name).ToList();

            // Single-machine mode returns before the UI-thread block, so groups are not reset and
            // MapSceneryObjects is not rebuilt here.
            if (_machine != null)
            {
                var sceneryMachine = new VMSceneryMachine(this, _factory, _machine);
                Machines = new List<VMSceneryMachine>() { sceneryMachine };
                // The constructor already ran SetInited, so this assignment triggers the
                // IsDisplayed handler. The handler adds the machine to MapSceneryObjects and
                // selects it, which is how it reaches the map in this mode.
                sceneryMachine.IsDisplayed = true;

                AddSceneryObject(sceneryMachine);

                return;
            }

            // A blocking server call whose Content is used directly; every machine and container
            // of every factory at the airport is wrapped.
            var factories = SoapClient.GetFactoriesAtAirport(AccessParams, CurrentCompany.Id, _airport.Id).Content;
            Machines = factories.SelectMany(f => f.Machines.Select(m => new VMSceneryMachine(this, f, m))).ToList();
            // Containers without a merchandise type are skipped, because VMSceneryContainer's
            // constructor reads MerchandiseType.Name.
            Containers = factories.SelectMany(f => f.Containers.Where(c => c.MerchandiseType != null).Select(c => new VMSceneryContainer(this, f, c))).ToList();
            Decorations = _airport.AirportSceneryDecorations.Select(d => new VMSceneryDecoration(this, d)).ToList();
            TerrainMarkers = _airport.AirportTerrainMarkers.Select(t => new VMSceneryTerrainMarker(this, t)).ToList();

            var decorationTypes = SoapClient.GetAirportSceneryDecorationTypes(AccessParams, CurrentCompany.Id).Content;

            // Queried once at the airport's coordinates; markers that are dragged later refresh
            // their own type in OnMouseUp.
            _defaultTerrainMarkerSurfaceType = SoapClient.GetMapSurfaceType(AccessParams, CurrentCompany.Id, _airport.Latitude, _airport.Longitude).Content;

            // Both are built whatever IsBasecamp is, so CMDPositionAircraft can read them. They
            // join the groups and the map only when the airport is a base camp.
            VMBaseCamp = new VMSceneryBaseCamp(this, _airport);
            VMParking = new VMSceneryParking(this, _airport);

            // Everything below touches collections bound to the UI, so it runs on the UI thread.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                // Cleared first so a repeated Load does not append duplicate objects to existing
                // groups.
                ResetGroups();

                // Groups are appended in the order their first object arrives: Base, then
                // Decoration, then Terrain markers, then one group per factory.
                if (_airport.IsBasecamp)
                {
                    var baseCampGroup = AddSceneryObject(VMBaseCamp);
                    AddSceneryObject(VMParking);
                    // The same "Base" group receives the parking, so expanding it shows both
                    // entries.
                    baseCampGroup.IsExpanded = true;
                }

                foreach (var decoration in Decorations)
                {
                    AddSceneryObject(decoration);
                }

                foreach (var terrainMarker in TerrainMarkers)
                {
                    AddSceneryObject(terrainMarker);
                }

                // Machines are added before containers. Any factory that has a machine therefore
                // gets its group created by that machine, with the Manage command attached.
                foreach (var machine in Machines)
                {
                    AddSceneryObject(machine);
                }

                foreach (var container in Containers)
                {
                    AddSceneryObject(container);
                }

                // Machines and containers are filtered by IsDisplayed. Decorations and terrain
                // markers are added unfiltered because their constructors always set IsDisplayed
                // to true.
                MapSceneryObjects.Clear();
                MapSceneryObjects.AddRange(Machines.Where(m => m.IsDisplayed));
                MapSceneryObjects.AddRange(Containers.Where(m => m.IsDisplayed));
                MapSceneryObjects.AddRange(Decorations);
                MapSceneryObjects.AddRange(TerrainMarkers);

                if (_airport.IsBasecamp)
                {
                    MapSceneryObjects.Add(VMBaseCamp);
                    MapSceneryObjects.Add(VMParking);
                }

                // The server order is replaced by name order, and the selection falls back to the
                // first type, or to null when the list is empty.
                DecorationTypes.Clear();
                DecorationTypes.AddRange(decorationTypes.OrderBy(t => t.Name));
                SelectedDecorationType = DecorationTypes.FirstOrDefault();

                // Run after the lists are filled so the counters and the Can-add flags match the
                // loaded data.
                ComputeDecorationsMaxCount();
                ComputeTerrainMarkersMaxCount();
            });

            // Called outside the UI block because ComputeEllipse marshals its own work; it does
            // nothing if SetMap has not been called yet.
            ComputeEllipse();
        }
        /// <summary>
        /// Stores the map and draws the radius ellipse. It depends only on _airport, which the
        /// constructors set, so it works before or after Load.
        /// </summary>
        public void SetMap(RadMap map)
        {
            _map = map;

            ComputeEllipse();
        }
        void ComputeEllipse()
        {
            if (_map == null)
                return;

            ViewModelBase.InvokeOnUIThread(() =>
            {
                MapEllipse circle = new MapEllipse()
                {
                    Fill = new SolidColorBrush(Color.FromArgb(5, 0, 255, 0)),
                    Stroke = Brushes.Red,
                    StrokeThickness = 4
                };

                // Width and height are twice the mile value of 2 nautical miles. The same figure
                // is passed to ComputeMapEllipseCenter, which places the ellipse around the
                // airport coordinates.
                var radius = SharedFormulae.NMToMiles(2) * 2;
                circle.Location = VMFlightTracking2.Instance.ComputeMapEllipseCenter(_airport.Latitude, _airport.Longitude, radius, radius, _map);
                circle.Width = radius;
                circle.Height = radius;
                // Clearing first keeps at most one ellipse even when both SetMap and Load trigger
                // this method.
                EllipsesInformations.Clear();
                EllipsesInformations.Add(circle);
            });
        }

        /// <summary>
        /// Non-null while a preview is running; CMDPreviewInSim ignores new requests until the
        /// worker sets it back to null.
        /// </summary>
        ThreadCatch _previewThread;
        void CMDPreviewInSim()
        {
            if (_previewThread != null)
                return;

            // The simulator calls run on a ThreadCatch worker; both exit paths reset
            // _previewThread so the next preview can start.
            _previewThread = new ThreadCatch(() =>
            {
                var sim = GlobalData.Instance.SimLinkManager.SimConnector;
                if (sim == null || !sim.IsConnected())
                {
                    _previewThread = null;
                    return;
                }

                // Models from the previous preview are removed first, so repeated previews do not
                // stack copies in the simulator.
                RemovePreviewFromSimulator();
                // Walks the grouped objects, not MapSceneryObjects, keeping only displayed ones.
                // An object with two model names produces two Add3DModel calls and two stored ids.
                foreach (var obj in SceneryObjectsGroups.SelectMany(g => g.Objects).Where(o => o.IsDisplayed))
                {
                    foreach (var model in obj.Sim3DModels)
                    {
                        // Each model is placed at the object's latitude, longitude and heading,
                        // with the object's DisableSim flag passed through.
                        var id = sim.Add3DModel(model, obj.Location.Latitude, obj.Location.Longitude, 0, true, obj.DisableSim, obj.Heading);
                        _3dModelsIds.Add(id);
                    }
                }

                _previewThread = null;
            });
            _previewThread.Start();
        }
        /// <summary>
        /// Moves the user's aircraft to a sensible spot. On a base camp, the parking wins when
        /// displayed; otherwise the base camp is used, shifted 0.0002 degrees of latitude north.
        /// Elsewhere the airport coordinates are used with the first airport location's magnetic
        /// heading. When none of these applies, the heading stays 0.
        /// </summary>
        void CMDPositionAircraft()
        {
            var sim = GlobalData.Instance.SimLinkManager.SimConnector;
            if (sim == null || !sim.IsConnected())
                return;

            double heading = 0;
            double lat = _airport.Latitude;
            double lon = _airport.Longitude;

            if (_airport.IsBasecamp)
            {
                if (VMParking.IsDisplayed)
                {
                    heading = VMParking.Heading;
                    lat = VMParking.Location.Latitude;
                    lon = VMParking.Location.Longitude;
                }
                else if (VMBaseCamp.IsDisplayed)
                {
                    heading = VMBaseCamp.Heading;
                    lat = VMBaseCamp.Location.Latitude + 0.0002;
                    lon = VMBaseCamp.Location.Longitude;
                }
            }
            else if (_airport.AirportLocations != null && _airport.AirportLocations.Count > 0)
            {
                heading = _airport.AirportLocations.First().MagneticHeading;
            }

            sim.WritePosition(new Aircraft()
            {
                Latitude = lat,
                Longitude = lon,
                Heading = heading,
            }, null);
        }
        /// <summary>
        /// The new decoration starts at the airport reference point with heading 0. Its constructor
        /// sets IsDisplayed before SetInited, so it must be added to the groups, the map and
        /// Decorations explicitly here.
        /// </summary>
        void CMDAddSelectedDecoration()
        {
            if (SelectedDecorationType == null)
                return;

            var deco = new VMSceneryDecoration(this, new AirportSceneryDecoration()
            {
                AirportSceneryDecorationType = SelectedDecorationType,
                AirportSceneryDecorationTypeId = SelectedDecorationType.Id,
                Heading = 0,
                Latitude = _airport.Latitude,
                Longitude = _airport.Longitude
            });

            AddSceneryObject(deco);
            MapSceneryObjects.Add(deco);
            Decorations.Add(deco);

            // Recomputed after the add, so at 40 decorations CanAddDecoration turns false.
            ComputeDecorationsMaxCount();
        }
        /// <summary>
        /// Creates a marker at the airport reference point with the surface type cached by Load.
        /// Its constructor has already chosen the icon and model from that type.
        /// </summary>
        void CMDAddTerrainMarker()
        {
            var terrainMarker = new VMSceneryTerrainMarker(this, new AirportTerrainMarker()
            {
                Latitude = _airport.Latitude,
                Longitude = _airport.Longitude,
                MapSurfaceType = _defaultTerrainMarkerSurfaceType
            });

            AddSceneryObject(terrainMarker);
            MapSceneryObjects.Add(terrainMarker);
            TerrainMarkers.Add(terrainMarker);

            ComputeTerrainMarkersMaxCount();
        }

        /// <summary>
        /// When the simulator is not connected it returns without clearing the ids, so they are
        /// still available for a later removal.
        /// </summary>
        public void RemovePreviewFromSimulator()
        {
            var sim = GlobalData.Instance.SimLinkManager.SimConnector;
            if (sim == null || !sim.IsConnected())
                return;

            foreach (var id in _3dModelsIds)
            {
                sim.Remove3DModel(id);
            }
            _3dModelsIds.Clear();
        }

        VMSceneryObject _selectedSceneryObject;
        /// <summary>
        /// Keeps a single selection: the previous object is unmarked before the new one is marked.
        /// Passing null just clears the selection; passing the current object unmarks it and then
        /// marks it again.
        /// </summary>
        public void SetSelectedSceneryObject(VMSceneryObject obj)
        {
            if (_selectedSceneryObject != null)
            {
                _selectedSceneryObject.IsSelected = false;
            }

            if (obj != null)
                obj.IsSelected = true;

            _selectedSceneryObject = obj;
        }

        public void ComputeDecorationsMaxCount()
        {
            // With 39 decorations this shows "39/40" and allows adding; with 40 it shows "40/40"
            // and blocks it.
            DecorationsMaxCountDisplay = string.Format("{0}/{1}", Decorations.Count, 40);
            CanAddDecoration = Decorations.Count < 40;
        }
        public void ComputeTerrainMarkersMaxCount()
        {
            // With 2 markers this shows "2/3" and allows adding; with 3 it shows "3/3" and blocks
            // it.
            TerrainMarkersMaxCountDisplay = string.Format("{0}/{1}", TerrainMarkers.Count, 3);
            CanAddTerrainMarker = TerrainMarkers.Count < 3;
        }

        /// <summary>
        /// Finds the group by GroupId or creates it, taking the name from the first object that
        /// arrives. Returns the group so callers such as Load can expand it.
        /// </summary>
        public VMSceneryGroup AddSceneryObject(VMSceneryObject obj)
        {
            var grp = SceneryObjectsGroups.FirstOrDefault(g => g.Id == obj.GroupId);
            if (grp == null)
            {
                grp = new VMSceneryGroup();
                grp.Name = obj.GroupName;
                grp.Id = obj.GroupId;
                SceneryObjectsGroups.Add(grp);

                // Only a group created by a machine gets a Manage command, which navigates using
                // that first machine's FactoryId. A group created by a container gets none.
                if (obj is VMSceneryMachine)
                {
                    grp.CanManage = true;
                    grp.ManageCommand = new BaseCommand(() =>
                    {
                        Navigation.NavigateToFactoryManage((obj as VMSceneryMachine).Machine.FactoryId);
                    });
                }
            }

            grp.Objects.Add(obj);

            return grp;
        }
        /// <summary>
        /// Does nothing when no group matches; the group is dropped once its last object is
        /// removed, so no empty groups remain in the list.
        /// </summary>
        public void RemoveSceneryObject(VMSceneryObject obj)
        {
            var grp = SceneryObjectsGroups.FirstOrDefault(g => g.Id == obj.GroupId);
            if (grp == null)
                return;

            grp.Objects.Remove(obj);

            if (grp.Objects.Count == 0)
                SceneryObjectsGroups.Remove(grp);
        }
        /// <summary>
        /// Clears only the group list; MapSceneryObjects is rebuilt separately by Load.
        /// </summary>
        public void ResetGroups()
        {
            SceneryObjectsGroups.Clear();
        }
            
        /// <summary>
        /// Base for every map item, holding position, heading, visibility and map appearance.
        /// Subclass constructors set their properties and call SetInited last; until then
        /// OnPropertyChanged only raises notifications.
        /// </summary>
        public abstract class VMSceneryObject : BaseViewModel
        {
            bool _isSelected;
            public bool IsSelected
            {
                get { return _isSelected; }
                set
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
            bool _isDisplayed;
            public bool IsDisplayed
            {
                get { return _isDisplayed; }
                set
                {
                    _isDisplayed = value;
                    OnPropertyChanged("IsDisplayed");
                }
            }
            /// <summary>
            /// Stored in the 0–360 range. HeadingSlide mirrors it as a signed value, and
            /// OnPropertyChanged keeps the two in sync.
            /// </summary>
            double _heading;
            public double Heading
            {
                get { return _heading; }
                set
                {
                    _heading = value;
                    OnPropertyChanged("Heading");
                }
            }
            /// <summary>
            /// Signed form of Heading: values above 180 are shifted down by 360, so Heading 270
            /// shows as -90, while 180 stays 180.
            /// </summary>
            double _headingSlide;
            public double HeadingSlide
            {
                get { return _headingSlide; }
                set
                {
                    _headingSlide = value;
                    OnPropertyChanged("HeadingSlide");
                }
            }

            Location _location;
            public Location Location
            {
                get { return _location; }
                set
                {
                    _location = value;
                    OnPropertyChanged("Location");
                }
            }
            /// <summary>
            /// 1 inside the scenery radius and 0.5 outside, set by ComputeIsInSceneryRadius.
            /// </summary>
            double _mapOpacity;
            public double MapOpacity
            {
                get { return _mapOpacity; }
                set
                {
                    _mapOpacity = value;
                    OnPropertyChanged("MapOpacity");
                }
            }

            /// <summary>
            /// Builds a relative icon path from the tag and probes for it with GetResourceStream. A
            /// missing resource either throws, which is swallowed, or returns null; both fall
            /// through to the DEFAULT icon.
            /// </summary>
            protected static string DecorationIcon(string tag)
            {
                string strIcon = "/Views/Airport/images/braritec-deco-" + tag + ".png";
                try
                {
                    if (Application.GetResourceStream(new Uri(strIcon, UriKind.Relative)) != null) return strIcon;
                }
                catch (Exception)
                {
                }
                return "/Views/Airport/images/braritec-deco-DEFAULT.png";
            }

            /// <summary>
            /// True when the distance from the airport reference point is at most 2. It drives
            /// MapOpacity and the machine efficiency text.
            /// </summary>
            bool _isInSceneryRadius;
            public bool IsInSceneryRadius
            {
                get { return _isInSceneryRadius; }
                set
                {
                    _isInSceneryRadius = value;
                    OnPropertyChanged("IsInSceneryRadius");
                }
            }

            /// <summary>
            /// For extraction machines inside the radius, this holds one ore-deposit line per ore;
            /// outside the radius it holds "Invalid position".
            /// </summary>
            string _dragTooltip;
            public string DragTooltip
            {
                get { return _dragTooltip; }
                set
                {
                    _dragTooltip = value;
                    OnPropertyChanged("DragTooltip");
                }
            }

            string _backgroundColor;
            public string BackgroundColor
            {
                get { return _backgroundColor; }
                set
                {
                    _backgroundColor = value;
                    OnPropertyChanged("BackgroundColor");
                }
            }

            string _displayName;
            public string DisplayName
            {
                get { return _displayName; }
                set
                {
                    _displayName = value;
                    OnPropertyChanged("DisplayName");
                }
            }

            string _mapIcon;
            public string MapIcon
            {
                get { return _mapIcon; }
                set
                {
                    _mapIcon = value;
                    OnPropertyChanged("MapIcon");
                }
            }
            public int MapIconSize { get; set; }
            /// <summary>
            /// Integer half of MapIconSize, so 32 gives 16 and 48 gives 24.
            /// </summary>
            public int MapIconCenter
            {
                get { return MapIconSize / 2; }
            }

            public string TypeName { get; set; }
            public string GroupName { get; set; }
            /// <summary>
            /// Key that AddSceneryObject and RemoveSceneryObject match against VMSceneryGroup.Id.
            /// </summary>
            public string GroupId { get; set; }
            public bool CanEditHeading { get; set; }
            /// <summary>
            /// Model names sent to the simulator by CMDPreviewInSim, one Add3DModel call per entry.
            /// </summary>
            public List<string> Sim3DModels { get; set; }
            /// <summary>
            /// Besides allowing deletion, a false value lets CMDSelect reveal a hidden object.
            /// </summary>
            public bool CanDelete { get; set; }
            public bool DisableSim { get; set; }
            public bool CanEditLocation { get; set; }
            public string CanEditLocationTooltip { get; set; }

            public BaseCommand DeleteCommand { get; set; }
            public BaseCommand SelectCommand { get; set; }

            protected VMAirportTabScenery _parentVM;
            /// <summary>
            /// False during construction so that setting initial values does not add to the map,
            /// change the selection or recurse through the heading sync.
            /// </summary>
            protected bool _inited;

            /// <summary>
            /// Sets defaults; subclasses must assign Location before calling SetInited, because
            /// ComputeIsInSceneryRadius reads it.
            /// </summary>
            public VMSceneryObject(VMAirportTabScenery parentVM)
            {
                _parentVM = parentVM;

                MapOpacity = 1;

                Sim3DModels = new List<string>();
                DeleteCommand = new BaseCommand(CMDDelete);
                SelectCommand = new BaseCommand(CMDSelect);
                BackgroundColor = "Transparent";
            }

            /// <summary>
            /// HeadingSlide is derived directly here because the sync handler is still off, so
            /// Heading 200 gives -160. The radius flag is computed before _inited turns true.
            /// </summary>
            protected void SetInited()
            {
                if (Heading > 180)
                    HeadingSlide = Heading - 360;
                else
                    HeadingSlide = Heading;

                ComputeIsInSceneryRadius();

                _inited = true;
            }
            /// <summary>
            /// Side effects start only after SetInited. The Heading and HeadingSlide branches stop
            /// recursing because each one writes only when the value actually differs.
            /// </summary>
            protected override void OnPropertyChanged(string propertyName)
            {
                base.OnPropertyChanged(propertyName);

                if (!_inited) return;

                // Visibility changes keep the parent's map collection in step with IsDisplayed.
                if (propertyName == "IsDisplayed")
                {
                    if (IsDisplayed)
                        _parentVM.MapSceneryObjects.Add(this);
                    else
                        _parentVM.MapSceneryObjects.Remove(this);
                }
                else if (propertyName == "HeadingSlide")
                {
                    // Converts back to 0–360: HeadingSlide -90 sets Heading to 270. The Heading
                    // handler then computes -90 again, sees no difference, and stops.
                    double headingCompute;
                    if (HeadingSlide < 0)
                        headingCompute = HeadingSlide + 360;
                    else
                        headingCompute = HeadingSlide;

                    if (Heading != headingCompute)
                    {
                        Heading = headingCompute;
                    }
                }
                else if (propertyName == "Heading")
                {
                    // Heading 270 sets HeadingSlide to -90; Heading 90 leaves it at 90.
                    double headingCompute;
                    if (Heading > 180)
                        headingCompute = Heading - 360;
                    else
                        headingCompute = Heading;

                    if (HeadingSlide != headingCompute)
                    {
                        HeadingSlide = headingCompute;
                    }
                }
                else if (propertyName == "Location")
                {
                    ComputeIsInSceneryRadius();
                }

                // Moving, turning or showing an object selects it. Hiding an object clears the
                // selection entirely, even when another object was the one selected.
                if (propertyName == "Location" || propertyName == "Heading" || propertyName == "IsDisplayed")
                {
                    if (IsDisplayed)
                        _parentVM.SetSelectedSceneryObject(this);
                    else
                        _parentVM.SetSelectedSceneryObject(null);
                }
            }

            /// <summary>
            /// Compares SharedFormulae.ComputeDistance from the airport reference point to this
            /// object against 2. It then asks ParentVM, when present, to re-evaluate its save
            /// button, and sets the map opacity.
            /// </summary>
            void ComputeIsInSceneryRadius()
            {
                var airport = _parentVM._airport;

                var distance = SharedFormulae.ComputeDistance(airport.Latitude, airport.Longitude, Location.Latitude, Location.Longitude);
                IsInSceneryRadius = distance <= 2;

                _parentVM.ParentVM?.ComputeEnableSaveAirportButton();

                if (IsInSceneryRadius)
                    MapOpacity = 1;
                else
                    MapOpacity = 0.5;
            }

            public void SetSelected()
            {
                _parentVM.SetSelectedSceneryObject(this);
            }
            void SetDragged(bool drag)
            {
                if (drag)
                {
                    _parentVM.DraggedSceneryObject = this;
                }
                else
                {
                    _parentVM.DraggedSceneryObject = null;
                }
            }
            /// <summary>
            /// Removes the object from the map and from its group; subclasses also drop it from
            /// their own list on the parent.
            /// </summary>
            protected virtual void CMDDelete()
            {
                _parentVM.MapSceneryObjects.Remove(this);
                _parentVM.RemoveSceneryObject(this);
            }
            /// <summary>
            /// Selects the object and marks it as dragged; OnMouseUp ends the drag, and subclasses
            /// may do more once it is dropped.
            /// </summary>
            public virtual void OnMouseDown()
            {
                SetSelected();
                SetDragged(true);
            }
            public virtual void OnMouseUp()
            {
                SetDragged(false);
            }
            /// <summary>
            /// Objects that cannot be deleted (machines, containers, base camp, parking) become
            /// displayed when selected while hidden. The IsDisplayed handler then adds them to the
            /// map.
            /// </summary>
            void CMDSelect()
            {
                SetSelected();

                if (!CanDelete && !IsDisplayed)
                    IsDisplayed = true;
            }
        }
        /// <summary>
        /// Requires a non-null MerchandiseType; Load filters out containers without one.
        /// </summary>
        public class VMSceneryContainer : VMSceneryObject
        {
            public Factory Factory { get; set; }
            public Container Container { get; set; }

            public VMSceneryContainer(VMAirportTabScenery parentVM, Factory factory, Container container) : base(parentVM)
            {
                this.Factory = factory;
                this.Container = container;

                // Shows the merchandise name and fill level, for example "Container: name (5/10)".
                DisplayName = string.Format("Container: {0} ({1}/{2})", Container.MerchandiseType.Name, Container.MerchandiseQuantity, Container.MerchandiseMaxQuantity);
                TypeName = DisplayName;
                GroupName = factory.Name;
                // Uses the same "{name}{id}" format as machines, so a factory "Mine" with id 12
                // gives "Mine12", and its machines and containers share one group.
                GroupId = string.Format("{0}{1}", factory.Name, factory.Id);

                Sim3DModels.AddRange(IndustryBusiness.GetContainer3DModels(container));
                MapIcon = IndustryBusiness.GetMerchandiseTypeImageSourceStr(container.MerchandiseType);
                MapIconSize = 32;
                Heading = container.Heading;
                CanEditHeading = true;
                CanEditLocation = true;
                DisableSim = true;

                // Coordinates of exactly 0,0 are treated as unplaced, and the container starts at
                // its factory's airport instead.
                if (container.Latitude == 0 && container.Longitude == 0)
                    Location = new Location(factory.Airport.Latitude, factory.Airport.Longitude);
                else
                    Location = new Location(container.Latitude, container.Longitude);

                // Assigned before SetInited, so this does not touch the map; Load adds displayed
                // containers itself.
                IsDisplayed = container.DisplaySceneryInSim;
                SetInited();
            }
        }
        public class VMSceneryMachine : VMSceneryObject
        {
            public Factory Factory { get; set; }
            public Machine Machine { get; set; }

            /// <summary>
            /// Machine wrapper whose location lock and efficiency text depend on the machine type
            /// and the owning company.
            /// </summary>
            public VMSceneryMachine(VMAirportTabScenery parentVM, Factory factory, Machine machine) : base(parentVM)
            {
                this.Factory = factory;
                this.Machine = machine;

                // Location is editable when the factory belongs to the current company, or when
                // this machine type's efficiency does not depend on location.
                CanEditLocation = factory.CompanyId == CurrentCompany.Id || !IndustryBusiness.IsMachineEfficiencyLinkedToLocation(machine.MachineType.ShortId);
                if (!CanEditLocation)
                {
                    CanEditLocationTooltip = string.Format("Cannot edit location because efficiency is related to it and owned by {0} company.", factory.Company.AirlineCode);
                }

                DisplayName = Machine.MachineType.Name;
                TypeName = DisplayName;
                GroupName = factory.Name;
                GroupId = string.Format("{0}{1}", factory.Name, factory.Id);

                Sim3DModels.Add(IndustryBusiness.GetMachine3DModel(machine));
                MapIcon = IndustryBusiness.GetMachineTypeSmallImageSource(machine.MachineType);
                MapIconSize = 48;
                Heading = machine.Heading;
                CanEditHeading = true;
                DisableSim = true;

                // Coordinates of exactly 0,0 are treated as unplaced, and the machine starts at
                // its factory's airport instead.
                if (machine.Latitude == 0 && machine.Longitude == 0)
                    Location = new Location(factory.Airport.Latitude, factory.Airport.Longitude);
                else
                    Location = new Location(machine.Latitude, machine.Longitude);

                IsDisplayed = machine.DisplaySceneryInSim;
                SetInited();

                // Runs after SetInited because it reads IsInSceneryRadius, which SetInited
                // computes.
                ComputeEfficiency();
            }

            /// <summary>
            /// The base handler runs first, so on a Location change IsInSceneryRadius is already
            /// updated when ComputeEfficiency reads it.
            /// </summary>
            protected override void OnPropertyChanged(string propertyName)
            {
                base.OnPropertyChanged(propertyName);

                if (propertyName == "Location")
                    ComputeEfficiency();
            }

            /// <summary>
            /// Outside the radius, it shows "Invalid position" and the plain type name. Inside,
            /// mining and oil types list the deposit value of each relevant ore at the current
            /// location. Any other type clears the tooltip.
            /// </summary>
            void ComputeEfficiency()
            {
                if (IsInSceneryRadius)
                {
                    if (Machine.MachineType.ShortId == MachineTypeShortId.MiningFacility ||
                        Machine.MachineType.ShortId == MachineTypeShortId.OilWell ||
                        Machine.MachineType.ShortId == MachineTypeShortId.SmallOilWell ||
                        Machine.MachineType.ShortId == MachineTypeShortId.SmallMiningFacility)
                    {
                        var oresMerchTypes = _parentVM.MerchandiseTypesOres;
                        // Mining facilities list every ore except crude oil tank, and oil wells
                        // list only crude oil tank.
                        if (Machine.MachineType.ShortId == MachineTypeShortId.MiningFacility || Machine.MachineType.ShortId == MachineTypeShortId.SmallMiningFacility)
                        {
                            oresMerchTypes = oresMerchTypes.Where(o => o.ShortId != MerchandiseTypeShortId.CrudeOilTank).ToList();
                        }
                        else if (Machine.MachineType.ShortId == MachineTypeShortId.OilWell || Machine.MachineType.ShortId == MachineTypeShortId.SmallOilWell)
                        {
                            oresMerchTypes = oresMerchTypes.Where(o => o.ShortId == MerchandiseTypeShortId.CrudeOilTank).ToList();
                        }

                        // Each line is formatted as a percentage with no decimals, so a deposit
                        // value of 0.45 reads "45%".
                        var displayers = oresMerchTypes.Select(o => string.Format("{0}: {1:P0}", o.OreDepositName, SharedIndustryBusiness.GetOreDepositValue(Location.Latitude, Location.Longitude, (int)o.ShortId))).ToList();
                        DragTooltip = string.Join("\n", displayers);

                        // With a recipe whose outputs include an ore, the name shows that ore's
                        // deposit value at this spot. With a recipe but no ore output, only the
                        // type name is shown. Without a recipe, the name is left as it is.
                        if (Machine.Recipe != null)
                        {
                            var output = Machine.Recipe.Outputs.FirstOrDefault(o => o.MerchandiseType.IsOre);
                            if (output != null)
                            {
                                var displayer = SharedIndustryBusiness.GetOreDepositValue(Location.Latitude, Location.Longitude, (int)output.MerchandiseType.ShortId);
                                DisplayName = string.Format("{0} - {1}: {2:P0}", Machine.MachineType.Name, output.MerchandiseType.OreDepositName, displayer);
                            }
                            else
                            {
                                DisplayName = Machine.MachineType.Name ?? "";
                            }
                        }
                    }
                    else
                    {
                        DragTooltip = null;
                    }
                }
                else
                {
                    DragTooltip = string.Format("Invalid position");
                    DisplayName = Machine.MachineType.Name ?? "";
                }
            }
        }
        /// <summary>
        /// Shown only when the airport has an airport location. In that case it sits at the first
        /// location with its magnetic heading; otherwise it is hidden at the airport reference
        /// point with heading 0.
        /// </summary>
        public class VMSceneryParking : VMSceneryObject
        {
            public VMSceneryParking(VMAirportTabScenery parentVM, Airport airport) : base(parentVM)
            {
                DisplayName = string.Format("Parking");
                TypeName = DisplayName;
                GroupName = "Base";
                GroupId = "Base";

                Sim3DModels.Add("oa-parking");
                MapIconSize = 24;
                CanEditHeading = true;
                CanEditLocation = true;
                
                MapIcon = "/Views/Industry/images/basecamp/icon_map_parking_location.png";
                // Unlike every other scenery object, the parking passes DisableSim as false when
                // previewed.
                DisableSim = false;

                var airportLocation = airport.AirportLocations?.FirstOrDefault();

                if (airportLocation == null)
                {
                    IsDisplayed = false;

                    Location = new Location(airport.Latitude, airport.Longitude);
                    Heading = 0;
                }
                else
                {
                    IsDisplayed = true;

                    Location = new Location(airportLocation.Latitude, airportLocation.Longitude);
                    Heading = airportLocation.MagneticHeading;
                }

                SetInited();
            }
        }
        /// <summary>
        /// Placed at the airport's scenery coordinates with the airport's orientation. Its
        /// visibility follows the airport's DisplaySceneryInSim flag.
        /// </summary>
        public class VMSceneryBaseCamp : VMSceneryObject
        {
            public VMSceneryBaseCamp(VMAirportTabScenery parentVM, Airport airport) : base(parentVM)
            {
                DisplayName = string.Format("Base Camp");
                TypeName = DisplayName;
                GroupName = "Base";
                GroupId = "Base";

                Sim3DModels.Add("oa-camp");
                MapIconSize = 32;
                CanEditHeading = true;
                CanEditLocation = true;

                MapIcon = AirportBusiness.GetPion(airport);
                Location = new Location(airport.SceneryLatitude, airport.SceneryLongitude);
                IsDisplayed = airport.DisplaySceneryInSim;
                Heading = airport.Orientation;
                DisableSim = true;
                SetInited();
            }
        }
        /// <summary>
        /// Decorations are always displayed and deletable; type, heading and coordinates come from
        /// the AirportSceneryDecoration model.
        /// </summary>
        public class VMSceneryDecoration : VMSceneryObject
        {
            public AirportSceneryDecoration Decoration { get; set; }

            public VMSceneryDecoration(VMAirportTabScenery parentVM, AirportSceneryDecoration decoration) : base(parentVM)
            {
                Decoration = decoration;

                DisplayName = "Decoration: " + Decoration.AirportSceneryDecorationType.Name + ")";
                TypeName = DisplayName;
                GroupName = "Decoration";
                GroupId = "Decoration";

                Sim3DModels.Add(Decoration.AirportSceneryDecorationType.ModelName);
                MapIcon = DecorationIcon(Decoration.AirportSceneryDecorationType.Tag);
                MapIconSize = 32;
                Heading = Decoration.Heading;
                CanEditHeading = true;
                CanEditLocation = true;

                Location = new Location(Decoration.Latitude, Decoration.Longitude);
                IsDisplayed = true;
                CanDelete = true;
                DisableSim = true;
                SetInited();
            }

            /// <summary>
            /// Also drops the wrapper from Decorations and recomputes the counter, so
            /// CanAddDecoration becomes true again below 40.
            /// </summary>
            protected override void CMDDelete()
            {
                base.CMDDelete();

                _parentVM.Decorations.Remove(this);
                _parentVM.ComputeDecorationsMaxCount();
            }
        }
        /// <summary>
        /// Terrain markers cannot be turned; their icon, 3D model and name all come from the
        /// marker's MapSurfaceType.
        /// </summary>
        public class VMSceneryTerrainMarker : VMSceneryObject
        {
            public AirportTerrainMarker TerrainMarker { get; set; }

            public VMSceneryTerrainMarker(VMAirportTabScenery parentVM, AirportTerrainMarker terrainMarker) : base(parentVM)
            {
                TerrainMarker = terrainMarker;
                GroupName = "Terrain markers";
                GroupId = "Terrain markers";
                TypeName = "Terrain marker";
                MapIconSize = 24;
                CanEditHeading = false;
                CanEditLocation = true;

                Location = new Location(terrainMarker.Latitude, terrainMarker.Longitude);
                IsDisplayed = true;
                CanDelete = true;
                DisableSim = true;

                ComputeSurfaceTypeDisplay();

                SetInited();
            }
            /// <summary>
            /// Also drops the wrapper from TerrainMarkers and recomputes the counter, so another
            /// marker can be added below 3.
            /// </summary>
            protected override void CMDDelete()
            {
                base.CMDDelete();

                _parentVM.TerrainMarkers.Remove(this);
                _parentVM.ComputeTerrainMarkersMaxCount();
            }
            /// <summary>
            /// After a drag ends, the surface type is fetched again at the new location and the
            /// icon and model are refreshed to match.
            /// </summary>
            public override void OnMouseUp()
            {
                base.OnMouseUp();

                RequestSurfaceType();
                ComputeSurfaceTypeDisplay();
            }

            /// <summary>
            /// A blocking server call that writes the result into the underlying marker model.
            /// </summary>
            void RequestSurfaceType()
            {
                var surfaceType = SoapClient.GetMapSurfaceType(AccessParams, CurrentCompany.Id, Location.Latitude, Location.Longitude).Content;
                TerrainMarker.MapSurfaceType = surfaceType;
            }
            /// <summary>
            /// When several flags are set, Water wins over Forest and Forest over Land. With none
            /// of them set, no model is kept and MapIcon keeps its previous value. The name is
            /// always the enum's string form.
            /// </summary>
            void ComputeSurfaceTypeDisplay()
            {
                Sim3DModels.Clear();

                var surfaceType = TerrainMarker.MapSurfaceType;
                if (surfaceType.HasFlag(MapSurfaceType.Water))
                {
                    Sim3DModels.Add("oa-tm-water");
                    MapIcon = "/Views/Airport/Images/braritec-terrain-marker-water.png";
                }
                else if (surfaceType.HasFlag(MapSurfaceType.Forest))
                {
                    Sim3DModels.Add("oa-tm-forest");
                    MapIcon = "/Views/Airport/Images/braritec-terrain-marker-forest.png";
                }
                else if (surfaceType.HasFlag(MapSurfaceType.Land))
                {
                    Sim3DModels.Add("oa-tm-land");
                    MapIcon = "/Views/Airport/Images/braritec-terrain-marker-land.png";
                }

                DisplayName = string.Format("{0}", surfaceType);
            }
        }

        /// <summary>
        /// Created by AddSceneryObject, which takes Name and Id from the first object added.
        /// </summary>
        public class VMSceneryGroup : BaseViewModel
        {
            bool _isExpanded;
            public bool IsExpanded
            {
                get { return _isExpanded; }
                set
                {
                    _isExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }
            }

            public string Name { get; set; }
            public string Id { get; set; }
            public ObservableRangeCollection<VMSceneryObject> Objects { get; set; }
            public BaseCommand ToggleIsExpandedCommand { get; set; }
            public bool CanManage { get; set; }
            public BaseCommand ManageCommand { get; set; }

            public VMSceneryGroup()
            {
                Objects = new ObservableRangeCollection<VMSceneryObject>();
                ToggleIsExpandedCommand = new BaseCommand(CMDToggleIsExpanded);
            }

            void CMDToggleIsExpanded()
            {
                IsExpanded = !IsExpanded;
            }
        }
    }
}
