/*
 * Renders one airport as an HTML fragment for the panel. The constructor fills three HTML
 * templates from the Content folder with the airport's runways, its elevation and the METAR that
 * VMMetars holds for its ICAO, and stores the result in Content next to the ICAO.
 */
using BrariTec.Api;
using System;
using System.IO;

namespace BrariTec.Client
{
    public class WebSocketAirportData
    {
        public String ICAO { get; set; }
        public String Content { get; set; }

        public WebSocketAirportData()
        {

        }

        public WebSocketAirportData(BrariTec.Api.Airport airport)
        {
            ICAO = airport.ICAO;
            // Paths are relative to the current working directory, and the templates are re-read
            // on every construction; a missing file throws from the constructor.
            String TemplateFlightPlan = File.ReadAllText(Path.Combine(".", "Content", "HTML_PANEL_FLIGHT_PLAN_TEMPLATE.html"));
            String TemplateRunway = File.ReadAllText(Path.Combine(".", "Content", "HTML_PANEL_FLIGHT_PLAN_RUNWAY_TEMPLATE.html"));
            String TemplateMetar = File.ReadAllText(Path.Combine(".", "Content", "HTML_PANEL_FLIGHT_PLAN_METAR_TEMPLATE.html"));

            //Runways.
            String correctRunways = String.Empty;
            if (airport.Runways != null)
            {
                foreach (Runway r in airport.Runways)
                {
                    // One filled runway template per runway, concatenated; numbers follow the
                    // current culture, e.g. an ILS of 110.3 renders as "110.30" and a length of
                    // 3000 as "3,000" in English.
                    correctRunways += TemplateRunway.Replace("[NAME]", r.Name).Replace("[ILS]", r.IlsFrequency.ToString("N2")).Replace("[LENGTH]", r.Length.ToString("N0")).Replace("[ALTITUDE]", r.ThresholdElevation.ToString("N0"));
                }
            }

            //Metar.
            String correctMetar = String.Empty;
            VMMetar metarForAirport = VMMetars.Instance.GetByAirportICAO(ICAO);
            if (metarForAirport == null)
            {
                correctMetar = "No metar";
            }
            else
            {
                correctMetar = TemplateMetar.Replace("[METAR_DATE]", metarForAirport.DateDisplay).Replace("[METAR_TEMP]", metarForAirport.TempDisplay).Replace("[METAR_WIND]", metarForAirport.WindDisplay).Replace("[METAR_QNH]", metarForAirport.QNHDisplay).Replace("[METAR_VISIBILITY]", metarForAirport.VisibilityDisplay).Replace("[METAR_CLOUD]", metarForAirport.CloudDisplay);
            }

            // Degree signs are stripped from the whole result, including those inside the METAR
            // values.
            Content = TemplateFlightPlan.Replace("[ICAO]", airport.ICAO).Replace("[ELEVATION]", airport.Elevation.ToString("N0")).Replace("[RUNWAYS]", correctRunways).Replace("[METAR]", correctMetar).Replace("°", "");


        }
    }
}
