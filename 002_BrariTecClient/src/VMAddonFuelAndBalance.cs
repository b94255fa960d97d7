/*
 * Prepares fuel and payload loading for a simulator aircraft addon and lets the user adjust it
 * before it is written back. Setup fills every tank to the same fraction of the due fuel and calls
 * DistributePayload to spread crew, passenger and cargo weight over the addon's payload stations.
 * It then wraps each tank and station in a nested VMFuelTank or VMPayload. Those wrappers call
 * back into UpdateFuelDisplay or UpdatePayloadDisplay whenever their values change, and those
 * methods refresh the summary text and rerun ComputeCanValidate. Validate copies the edited values
 * into the shared SimFuelTank and SimPayload objects and closes Window.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Telerik.Windows;

namespace BrariTec.Client
{
	public class VMAddonFuelAndBalance : BaseViewModel
	{
		private string _loadedFuelDisplay;
		private string _loadedPayloadDisplay;
		private bool _canValidate;
		private string _payloadColor;
		private string _fuelColor;
		private bool _displayFuelCappedTooltip = false;

		public string LoadedFuelDisplay { get => _loadedFuelDisplay; set { _loadedFuelDisplay = value; OnPropertyChanged(nameof(LoadedFuelDisplay)); } }
		public string LoadedPayloadDisplay { get => _loadedPayloadDisplay; set { _loadedPayloadDisplay = value; OnPropertyChanged(nameof(LoadedPayloadDisplay)); } }
		public bool CanValidate { get => _canValidate; set { _canValidate = value; OnPropertyChanged(nameof(CanValidate)); } }
		public string PayloadColor { get => _payloadColor; set { _payloadColor = value; OnPropertyChanged(nameof(PayloadColor)); } }
		public string FuelColor { get => _fuelColor; set { _fuelColor = value; OnPropertyChanged(nameof(FuelColor)); } }
		public bool DisplayFuelCappedTooltip { get => _displayFuelCappedTooltip; set { _displayFuelCappedTooltip = value; OnPropertyChanged(nameof(DisplayFuelCappedTooltip)); } }
		public List<VMFuelTank> FuelTanks { get; set; }
		public List<VMPayload> Payloads { get; set; }
		public BaseCommand ValidateCommand { get; set; }
		/// <summary>
		/// Must be assigned before ValidateCommand runs, since Validate closes it.
		/// </summary>
		public Window Window { get; set; }

		private SimAircraftAddon _addon;
		private double _dueFuelGallons;
		private double _duePayloadWeight;
		/// <summary>
		/// Weight in lbs that DistributePayload takes off cargo first, then passengers, then crew,
		/// before any station is loaded.
		/// </summary>
		private double _extraWeightCapacity;
		private List<SimFuelTank> _fuelTanks;
		private List<SimPayload> _payloads;
		private List<Cargo> _cargos;
		private List<Charter> _charters;
		private List<FlightCrew> _crews;
		public FlightTracker Tracker { get; set; }

		public VMAddonFuelAndBalance(FlightTracker tracker)
		{
			ValidateCommand = new BaseCommand(Validate);
			Tracker = tracker;
		}

		public void Setup(SimAircraftAddon addon, double dueFuelGallons, double duePayloadWeight, double extraWeightCapacity, List<Cargo> cargos, List<Charter> charters, List<FlightCrew> crews)
		{
			// Rebuilds only when the addon's air file, empty weight or maximum gross weight, or
			// any due value, differs from the previous call, so a repeat call with the same inputs
			// keeps the user's edits; new cargos, charters or crews alone do not cause a rebuild.
			if (_addon == null
				|| _addon.AircraftAirFile != addon.AircraftAirFile
				|| _addon.EmptyWeight != addon.EmptyWeight
				|| _addon.MaximumGrossWeight != addon.MaximumGrossWeight
				|| _dueFuelGallons != dueFuelGallons
				|| _duePayloadWeight != duePayloadWeight
				|| _extraWeightCapacity != extraWeightCapacity)
			{
				_cargos = cargos;
				_charters = charters;
				_crews = crews;
				_addon = addon;
				_dueFuelGallons = dueFuelGallons;
				_duePayloadWeight = duePayloadWeight;
				_extraWeightCapacity = extraWeightCapacity;
				_fuelTanks = _addon.FuelTanks;
				_payloads = _addon.Payloads;
				double fuelCapacity = addon.FuelTanks.Sum(f => f.Capacity);
				// All tanks share one fraction, capped at full: with 100 gal of total capacity and
				// 40 gal due, each tank gets 0.4, and with 150 gal due, each gets 1.
				double percent = Math.Min(1, _dueFuelGallons / fuelCapacity);
				foreach (var f in _fuelTanks)
				{
					f.FuelPercent = percent;
				}
				DistributePayload();
				// The wrapper constructors call back into the update methods before FuelTanks or
				// Payloads holds the new list. Both lists are assigned before the explicit updates
				// below, which ComputeCanValidate needs because it reads both lists.
				FuelTanks = _fuelTanks.Select(f => new VMFuelTank(this, f)).ToList();
				Payloads = _payloads.Select(p => new VMPayload(this, p)).ToList();
				UpdateFuelDisplay();
				UpdatePayloadDisplay();
			}
		}

		/// <summary>
		/// Resets every station to zero, then works in whole pounds at 190 lbs per person. Extra
		/// capacity is taken off cargo, then passengers, then crew. What remains goes to crew
		/// seats, then passenger stations, then cargo stations. Weight with no matching station
		/// moves from crew to passengers and from passengers to cargo.
		/// </summary>
		public void DistributePayload()
		{
			foreach (var p in _payloads)
			{
				p.WeightLbs = 0;
			}
			const int personWeight = 190;
			int charterCumulativeWeight = 0;
			int crewCumulativeWeight = 0;
			int cargoCumulativeWeight = 0;
			int extraWeighCapacityRemaining = (int)_extraWeightCapacity;
			if (_charters.Count > 0)
			{
				charterCumulativeWeight = _charters.Sum(c => c.PassengersNumber) * personWeight;
			}
			if (_crews.Count > 0)
			{
				crewCumulativeWeight = _crews.Count * personWeight;
			}
			if (_cargos.Count > 0)
			{
				cargoCumulativeWeight = _cargos.Sum(c => (int)c.Weight);
			}
			// Example: 500 lbs extra capacity, 300 lbs cargo and two passengers (380 lbs) leave
			// cargo at 0 with 200 lbs of capacity left. Passengers then drop to 180 and capacity
			// to 0, so crew stays untouched.
			if (extraWeighCapacityRemaining > 0)
			{
				if (cargoCumulativeWeight >= extraWeighCapacityRemaining)
				{
					cargoCumulativeWeight -= extraWeighCapacityRemaining;
					extraWeighCapacityRemaining = 0;
				}
				else
				{
					extraWeighCapacityRemaining -= cargoCumulativeWeight;
					cargoCumulativeWeight = 0;
				}
			}
			if (extraWeighCapacityRemaining > 0)
			{
				if (charterCumulativeWeight >= extraWeighCapacityRemaining)
				{
					charterCumulativeWeight -= extraWeighCapacityRemaining;
					extraWeighCapacityRemaining = 0;
				}
				else
				{
					extraWeighCapacityRemaining -= charterCumulativeWeight;
					charterCumulativeWeight = 0;
				}
			}
			if (extraWeighCapacityRemaining > 0)
			{
				if (crewCumulativeWeight >= extraWeighCapacityRemaining)
				{
					crewCumulativeWeight -= extraWeighCapacityRemaining;
					extraWeighCapacityRemaining = 0;
				}
				else
				{
					extraWeighCapacityRemaining -= crewCumulativeWeight;
					crewCumulativeWeight = 0;
				}
			}

			// Check for specific aircraft that have custom matching for crew/chart/cargo
			if (DistributePayloadKodiak(crewCumulativeWeight, cargoCumulativeWeight, charterCumulativeWeight))
			{ return; }

			// Records whether the copilot seat was filled, so the later passenger and cargo steps
			// may use that seat only while it is still free.
			bool copilotSet = false;

			// First, try to set crew
			if (_crews.Any(c => c.Role == FlightCrewRole.Pilot))
			{
				SimPayload simPayload = _payloads.FirstOrDefault(p => p.Category == SimPayloadCategory.Pilot);
				if (simPayload != null)
				{
					// The pilot seat takes at most one person's weight, or less if extra capacity
					// already reduced the crew total.
					simPayload.WeightLbs += Math.Min(crewCumulativeWeight, personWeight);
					crewCumulativeWeight -= Math.Min(crewCumulativeWeight, personWeight);
				}
			}
			if (_crews.Any(c => c.Role == FlightCrewRole.Copilot))
			{
				SimPayload simPayload = _payloads.FirstOrDefault(p => p.Category == SimPayloadCategory.Copilot);
				if (simPayload != null)
				{
					simPayload.WeightLbs += Math.Min(crewCumulativeWeight, personWeight);
					crewCumulativeWeight -= Math.Min(crewCumulativeWeight, personWeight);
					copilotSet = true;
				}
			}
			// Remaining crew weight is spread evenly over Crew stations, or, when there are none,
			// added to the passenger total.
			if (crewCumulativeWeight > 0)
			{
				List<SimPayload> extracrewpayloads = _payloads.Where(p => p.Category == SimPayloadCategory.Crew).ToList();
				if (extracrewpayloads.Count == 0)
				{
					// No place for extra Crews, put them in passengers
					charterCumulativeWeight += crewCumulativeWeight;
					crewCumulativeWeight = 0;
				}
				else
				{
					// Integer split with the remainder on the last station: 500 lbs over 3
					// stations gives 166, 166 and 168.
					int partan = crewCumulativeWeight / extracrewpayloads.Count;
					foreach (SimPayload simPayload in extracrewpayloads)
					{
						if (extracrewpayloads.Last() == simPayload)
						{
							// This is the last payload, add the remainder to keep the result good
							simPayload.WeightLbs += partan + crewCumulativeWeight - (partan * extracrewpayloads.Count);
						}
						else
						{
							simPayload.WeightLbs += partan;
						}
					}
				}
			}

			// Then, try to set passengers.
			if (charterCumulativeWeight > 0)
			{
				// Get only passengers payloads
				List<SimPayload> paxpayloads = _payloads.Where(p => p.Category == SimPayloadCategory.Passenger || (!copilotSet && p.Category == SimPayloadCategory.Copilot)).ToList();
				// Passenger stations include the copilot seat when crew left it empty; with no
				// such station, the weight moves to cargo.
				if (paxpayloads.Count == 0)
				{
					// No passenger place, put extra passenger weight in cargo
					cargoCumulativeWeight += charterCumulativeWeight;
					charterCumulativeWeight = 0;
				}
				else
				{
					// Marks the copilot seat as taken so the cargo step does not load it as well.
					if (paxpayloads.Any(p => p.Category == SimPayloadCategory.Copilot))
					{
						copilotSet = true;
					}
					int partan = charterCumulativeWeight / paxpayloads.Count;
					foreach (SimPayload simPayload in paxpayloads)
					{
						if (paxpayloads.Last() == simPayload)
						{
							// This is the last payload, add the remainder to keep the result good
							simPayload.WeightLbs += partan + charterCumulativeWeight - (partan * paxpayloads.Count);
						}
						else
						{
							simPayload.WeightLbs += partan;
						}
					}
				}
			}

			// Finally, try to set cargo
			if (cargoCumulativeWeight > 0)
			{
				// Cargo, just put everything where there is some space.
				// Priority is cargo stations not called "Do Not Set" - and then anything not ignored
				List<SimPayload> payloads = _payloads.Where(p => p.Category == SimPayloadCategory.Cargo || (!copilotSet && p.Category == SimPayloadCategory.Copilot)).Where(p => p.Name != null && !p.Name.ToLower().Contains("do not set")).ToList();
				// Fallback order: Cargo stations, plus a free copilot seat, whose name lacks "do
				// not set" in any letter case; then any station not marked Ignored; then every
				// station.
				if (payloads.Count == 0)
				{
					// Any payload that is not ignored
					payloads = _payloads.Where(p => p.Category != SimPayloadCategory.Ignored).ToList();
				}
				if (payloads.Count == 0)
				{
					// Take every payload available
					payloads = _payloads.ToList();
				}
				int partan = cargoCumulativeWeight / payloads.Count;
				foreach (SimPayload simPayload in payloads)
				{
					if (payloads.Last() == simPayload)
					{
						// This is the last payload, add the remainder to keep the result good
						simPayload.WeightLbs += partan + cargoCumulativeWeight - (partan * payloads.Count);
					}
					else
					{
						simPayload.WeightLbs += partan;
					}
				}
			}
		}

		/// <summary>
		/// Handles addons whose hash matches one of three fixed values; the hash is read from
		/// Tracker's current addon, not from _addon. All crew weight goes to the station named
		/// pilot, and cargo plus passenger weight is halved over row 1 left and row 1 right, with
		/// the odd pound on the right (381 gives 190 and 191). Returns false when the hash differs
		/// or any of the three names is missing, which lets the general distribution run on the
		/// zeroed stations.
		/// </summary>
		private bool DistributePayloadKodiak(int crewWeight, int cargosWeight, int paxsWeight)
		{
			string akmod = Tracker.TrackConditionModel.CurrentAddon.Hash;
			if (akmod == "29D4562E248EAA7D5245CFEAA762D4A0A78468FB"
				|| akmod == "CF01363BAA1777D71BFEBF17DE75DD0D12CED00A"
				|| akmod == "9567908E969FEEDBDBA4FBCEC90F3011E5D27EFE")
			{
				SimPayload pilotpayload = _payloads.FirstOrDefault(p => p.Name.ToLower() == "pilot");
				SimPayload row1left = _payloads.FirstOrDefault(p => p.Name.ToLower() == "row 1 left");
				SimPayload row1right = _payloads.FirstOrDefault(p => p.Name.ToLower() == "row 1 right");
				if (pilotpayload == null || row1left == null || row1right == null)
				{
					return false;
				}
				pilotpayload.WeightLbs = crewWeight;
				int row1weight = cargosWeight + paxsWeight;
				row1left.WeightLbs = row1weight / 2;
				row1right.WeightLbs = row1weight - row1left.WeightLbs;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Does nothing while CanValidate is false; otherwise writes every payload and tank wrapper
		/// back to its Sim object and closes Window.
		/// </summary>
		private void Validate()
		{
			if (CanValidate)
			{
				foreach (VMPayload payload in Payloads)
				{
					payload.WriteToPayload();
				}
				foreach (VMFuelTank tank in FuelTanks)
				{
					tank.WriteToTank();
				}
				Window.Close();
			}
		}

		/// <summary>
		/// Returns the live list, whose SimPayload objects are the ones DistributePayload and
		/// Validate modify.
		/// </summary>
		public List<SimPayload> GetPayloads()
		{
			return _payloads;
		}

		public List<SimFuelTank> GetFuelTanks()
		{
			return _fuelTanks;
		}

		public void UpdateFuelDisplay()
		{
			// Skips the calls made from VMFuelTank constructors before FuelTanks is first
			// assigned.
			if (FuelTanks != null)
			{
				double actualFuel = FuelTanks.Sum(f => f.LoadedGallons);
				LoadedFuelDisplay = $"Loaded: {actualFuel:N2} gals, Due: {_dueFuelGallons:N2} gals";
				ComputeCanValidate();
			}
		}

		public void UpdatePayloadDisplay()
		{
			if (Payloads != null)
			{
				double actualPayload = Payloads.Sum(f => f.LoadedWeight);
				LoadedPayloadDisplay = $"Loaded: {WeightConverter.Convert(actualPayload)}, Due: {WeightConverter.Convert(_duePayloadWeight)}";
				ComputeCanValidate();
			}
		}

		private void ComputeCanValidate()
		{
			bool canvalidate = true;
			// Payload must match the due weight within 0.9 in either direction, so 1000 due
			// accepts 999.2 to 1000.8. Fuel may be below the due gallons but never above them.
			if (Math.Abs(Payloads.Sum(f => f.LoadedWeight) - _duePayloadWeight) > 0.9)
			{
				canvalidate = false;
				PayloadColor = "Red";
			}
			else
			{
				PayloadColor = ConstPalette.MainForegroundColor.ToString();
			}
			if (FuelTanks.Sum(f => f.LoadedGallons) > _dueFuelGallons)
			{
				canvalidate = false;
				FuelColor = "Red";
			}
			else
			{
				FuelColor = ConstPalette.MainForegroundColor.ToString();
			}
			CanValidate = canvalidate;
		}

		/// <summary>
		/// Wraps one SimFuelTank for editing as a percent from 0 to 100, while the underlying
		/// FuelPercent stays a fraction from 0 to 1.
		/// </summary>
		public class VMFuelTank : BaseViewModel
		{
			private double _loadedGallons;
			private double _loadedPercent;
			private SimFuelTank _tank;
			private VMAddonFuelAndBalance _parent;

			public string Name { get; set; }
			public double Capacity { get; set; }
			public double LoadedGallons { get => _loadedGallons; set { _loadedGallons = value; OnPropertyChanged(nameof(LoadedGallons)); } }
			public double LoadedPercent { get => _loadedPercent; set { _loadedPercent = value; OnPropertyChanged(nameof(LoadedPercent)); } }

			public VMFuelTank(VMAddonFuelAndBalance parent, SimFuelTank tank)
			{
				_parent = parent;
				_tank = tank;
				this.Name = tank.Name;
				this.Capacity = tank.Capacity;
				this.LoadedPercent = tank.FuelPercent * 100;
			}

			protected override void OnPropertyChanged(string propertyName)
			{
				base.OnPropertyChanged(propertyName);
				// Each percent change recomputes gallons and refreshes the parent; for example, 50
				// gal capacity at 40 gives 20 gal. Setting LoadedGallons raises only its own name,
				// so there is no loop, and gallons set directly never change the percent.
				if (propertyName == "LoadedPercent")
				{
					this.LoadedGallons = this._tank.Capacity * LoadedPercent / 100;
					this._parent.UpdateFuelDisplay();
				}
			}

			public void WriteToTank()
			{
				// Converts back to the 0 to 1 fraction that Setup used.
				_tank.FuelPercent = LoadedPercent / 100;
			}
		}

		/// <summary>
		/// Wraps one SimPayload; edits stay in LoadedWeight until WriteToPayload copies them back.
		/// </summary>
		public class VMPayload : BaseViewModel
		{
			private double _loadedWeight;
			private SimPayload _payload;
			private VMAddonFuelAndBalance _parent;

			public string Name { get; set; }
			public double LoadedWeight { get => _loadedWeight; set { _loadedWeight = value; OnPropertyChanged(nameof(LoadedWeight)); } }

			public VMPayload(VMAddonFuelAndBalance parent, SimPayload payload)
			{
				_parent = parent;
				_payload = payload;
				this.Name = _payload.Name;
				this.LoadedWeight = payload.WeightLbs;
			}

			public void WriteToPayload()
			{
				_payload.WeightLbs = LoadedWeight;
			}

			protected override void OnPropertyChanged(string propertyName)
			{
				base.OnPropertyChanged(propertyName);
				// Every weight change refreshes the parent's total and validation state.
				if (propertyName == "LoadedWeight")
				{
					this._parent.UpdatePayloadDisplay();
				}
			}
		}
	}
}
