/*
 * Shortens an aircraft type title by dropping a trailing variant word, unless the title opens with
 * a known base name, in which case that base name alone is returned. CutTypeNameExtension is the
 * only entry point, and it reads the two static lists below.
 */
using System;
using System.Linq;

namespace BrariTec.Client
{
    public static class AircraftNameCutter
    {
        public static String CutTypeNameExtension(String typeName)
        {
            String typeNameToReturn = typeName;
            // LastIndexOf yields -1 when there is no space, so lastWord becomes the whole title
            // and the guard further down prevents any cut.
            Int32 indexLastSpace = typeName.LastIndexOf(" ");
            String lastWord = typeName.Substring(indexLastSpace + 1);
            Boolean cut = false;
            Int32 parsedInt;
            // The keep list wins over every other rule and is checked case-insensitively in list
            // order, first match taken; e.g. "Cessna 172SP Red Paint" returns just "Cessna 172SP".
            String matchingBeginningWord = _beginningWordsToKeep.FirstOrDefault(beginningWord => typeName.StartsWith(beginningWord, StringComparison.CurrentCultureIgnoreCase));
            if (matchingBeginningWord != null)
            {
                typeNameToReturn = matchingBeginningWord;
                cut = false;
            }
            else if (Int32.TryParse(lastWord, out parsedInt))
            {
                // A last word that is a whole number is cut only below 20: "Foo Bar 3" becomes
                // "Foo Bar", while "Boeing 777" stays intact because 777 parses and so never
                // reaches the word list.
                cut = parsedInt < 20;
            }
            else if (_wordsToCut.Any(wordToCut => lastWord.StartsWith(wordToCut, StringComparison.CurrentCultureIgnoreCase)))
            {
                // Reached only when the last word is not a whole number, so this matches prefixes
                // such as "paint2", "LITE" or "1a"; the digit entries only catch words that start
                // with a digit but fail to parse.
                cut = true;
            }

            if (cut && indexLastSpace >= 0)
            {
                typeNameToReturn = typeName.Substring(0, indexLastSpace);
            }
            return typeNameToReturn;
        }

        private static String[] _wordsToCut = new String[] { "paint", "1", "2","3","4","5","6","7","8","9","10","11","12","13", "LITE","lite" };
        private static String[] _beginningWordsToKeep = new String[] { 
            "Airbus A321"
            ,"AgustaWestland"
            ,"AirCreation Trike UltraLight"
            ,"Beechcraft Baron 58"
            ,"Beechcraft King Air 350"
            ,"Bell 206B JetRanger"
            ,"Boeing 737-800"
            ,"Boeing 747-400"
            ,"Boeing F/A-18"
            ,"Bombardier CRJ700"
            ,"Bombardier Learjet 45"
            ,"Cessna 172SP"
            ,"Cessna Skyhawk 172SP"
            ,"Cessna C208B Grand Caravan"
            ,"De Havilland Beaver DC2"
            ,"DG Flugzeugbau DG-808S"
            ,"Douglas DC-3"
            ,"Extra 300S"
            ,"Grumman Goose"
            ,"Maule Orion"
            ,"Mooney Bravo"
            ,"North American P-51D"
            ,"Piper J-3"
            ,"Robinson R22"
            ,"Telrebex DHC-6 300"
            ,"Telrebex DHC-6 Series 100"
            ,"Telrebex DHC-6 Series 300"
            ,"Airbus A318"
            ,"Airbus A319"
            ,"Airbus A320"
            ,"Airbus A321"
            ,"Alabeo Extra 300s"
            ,"Beech Baron 58"
            ,"Beech King Air 350"
            ,"Bonanza V35B"
            ,"C182"
            ,"C208B Grand Caravan EX"
            ,"C337 Skymaster"
            ,"Carenado A36 Bonanza"
            ,"Carenado PC12"
            ,"Carenado DO228"
            ,"Carenado PA31T Cheyenne"
            ,"Carenado 5252A CJ2"
            ,"F-22 Raptor"
            ,"F-35A Lightning II"
            ,"Fury_1500"
            ,"Lockheed C69"
            ,"Lockheed Constellation L049"
            ,"Lockheed L049"
            ,"Maule M7"
            ,"Mooney Acclaim"
            ,"P-38F"
            ,"Piper Cub"
            ,"Piper PA-24 250 Comanche"
            ,"Piper PA-28 Cherokee"
            ,"T210 Centurion"
            ,"T-6"
            ,"TBM850"
            ,"Virtavia Blackhawk"
        };
    }
}
