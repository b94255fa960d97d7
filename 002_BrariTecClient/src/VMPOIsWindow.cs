/*
 * Builds the data for a map window showing a charter's or a cargo's points of interest, its
 * departure airport and, when different, its arrival airport. Both constructors follow the same
 * steps, one over a Charter and one over a Cargo. Each POI gets a map ellipse and a path from the
 * departure airport to the POI, continuing to the arrival airport when that is another airport.
 * The map is centred on the mean POI position at a fixed zoom.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMPOIsWindow : BaseViewModel
    {
        public ObservableRangeCollection<AirportMapVM> Airports { get; set; }
        public ObservableRangeCollection<VMCharterPOI> POIs { get; set; }
        /// <summary>
        /// Holds each POI's MapEllipse, in the same order as POIs.
        /// </summary>
        public ObservableRangeCollection<object> CharterPOIEllipses { get; set; }

        /// <summary>
        /// Holds one path per POI: departure airport to POI, then on to the arrival airport when
        /// the two airports differ.
        /// </summary>
        public ObservableRangeCollection<PathData> PathsData { get; set; }

        public Location MapCenter { get; set; }
        public int MapZoom { get; set; }

        public VMPOIsWindow(Charter charter, Telerik.Windows.Controls.RadMap map): base()
        {
            this.POIs = new ObservableRangeCollection<VMCharterPOI>();
            this.Airports = new ObservableRangeCollection<AirportMapVM>();
            this.CharterPOIEllipses = new ObservableRangeCollection<Object>();
            this.PathsData = new ObservableRangeCollection<PathData>();
            this.MapZoom = 8;

            // The arithmetic mean of all POI coordinates gives the centre; for example, POIs at
            // latitudes 10 and 20 give 15. Enumerable.Average throws InvalidOperationException
            // when there are no POI mappings.
            double latitude = charter.CharterPOIMappings.Average(p => p.POI.Latitude);
            double longitude = charter.CharterPOIMappings.Average(p => p.POI.Longitude);

            MapCenter = new Location(latitude, longitude);

            List<VMCharterPOI> vMPIs = charter.CharterPOIMappings.Select(p => new VMCharterPOI(p, charter)).ToList();

            POIs.AddRange(vMPIs);

            // When the charter has a current airport, its paths start there instead of at the
            // scheduled departure airport.
            Airport departure = null;
            if (charter.CurrentAirportId != null)
                departure = LocalAirportsCache.Instance.GetAirport(charter.CurrentAirportId);
            else
                departure = LocalAirportsCache.Instance.GetAirport(charter.DepartureAirportId);
            this.Airports.Add(new AirportMapVM(departure));
            Airport arrival = LocalAirportsCache.Instance.GetAirport(charter.DestinationAirportId); ;
            // The arrival marker is skipped only when the destination equals the current airport
            // id; with no current airport the comparison is against null, so the arrival marker is
            // added.
            if (charter.DestinationAirportId != charter.CurrentAirportId)
                this.Airports.Add(new AirportMapVM(arrival));

            foreach (VMCharterPOI p in POIs)
            {
                // GenerateMapEllipse must run before MapEllipse is read on the next line.
                p.GenerateMapEllipse(map);

                this.CharterPOIEllipses.Add(p.MapEllipse);

                PathGeometryData pathGeometryData = new PathGeometryData();
                PathFigureData pathFigureData = new PathFigureData() { StartPoint = new Location(departure.Latitude, departure.Longitude) };
                pathGeometryData.Figures.Add(pathFigureData);
                pathFigureData.Segments.Add(new LineSegmentData()
                {
                    Point = new Location(p.POI.Latitude, p.POI.Longitude)
                });
                // The airport ids decide the second segment here, not the id comparison used for
                // the markers above. When departure and arrival are the same airport, the path
                // ends at the POI.
                if(departure.Id != arrival.Id)
                    pathFigureData.Segments.Add(new LineSegmentData()
                    {
                        Point = new Location(arrival.Latitude, arrival.Longitude)
                    });

                PathData pathData = new PathData
                {
                    Data = pathGeometryData,
                };

                this.PathsData.Add(pathData);
            }
        }

        /// <summary>
        /// Mirrors the Charter constructor step for step, reading the same members from a Cargo.
        /// </summary>
        public VMPOIsWindow(Cargo cargo, Telerik.Windows.Controls.RadMap map) : base()
        {
            this.POIs = new ObservableRangeCollection<VMCharterPOI>();
            this.Airports = new ObservableRangeCollection<AirportMapVM>();
            this.CharterPOIEllipses = new ObservableRangeCollection<Object>();
            this.PathsData = new ObservableRangeCollection<PathData>();
            this.MapZoom = 8;

            double latitude = cargo.CharterPOIMappings.Average(p => p.POI.Latitude);
            double longitude = cargo.CharterPOIMappings.Average(p => p.POI.Longitude);

            MapCenter = new Location(latitude, longitude);

            List<VMCharterPOI> vMPIs = cargo.CharterPOIMappings.Select(p => new VMCharterPOI(p, cargo)).ToList();

            POIs.AddRange(vMPIs);

            Airport departure = null;
            if (cargo.CurrentAirportId != null)
                departure = LocalAirportsCache.Instance.GetAirport(cargo.CurrentAirportId);
            else
                departure = LocalAirportsCache.Instance.GetAirport(cargo.DepartureAirportId);
            this.Airports.Add(new AirportMapVM(departure));
            Airport arrival = LocalAirportsCache.Instance.GetAirport(cargo.DestinationAirportId); ;
            if (cargo.DestinationAirportId != cargo.CurrentAirportId)
                this.Airports.Add(new AirportMapVM(arrival));

            foreach (VMCharterPOI p in POIs)
            {
                p.GenerateMapEllipse(map);

                this.CharterPOIEllipses.Add(p.MapEllipse);

                PathGeometryData pathGeometryData = new PathGeometryData();
                PathFigureData pathFigureData = new PathFigureData() { StartPoint = new Location(departure.Latitude, departure.Longitude) };
                pathGeometryData.Figures.Add(pathFigureData);
                pathFigureData.Segments.Add(new LineSegmentData()
                {
                    Point = new Location(p.POI.Latitude, p.POI.Longitude)
                });
                if (departure.Id != arrival.Id)
                    pathFigureData.Segments.Add(new LineSegmentData()
                    {
                        Point = new Location(arrival.Latitude, arrival.Longitude)
                    });

                PathData pathData = new PathData
                {
                    Data = pathGeometryData,
                };

                this.PathsData.Add(pathData);
            }
        }
    }
}
