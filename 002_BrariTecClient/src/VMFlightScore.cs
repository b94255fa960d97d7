/*
 * Keeps a live flight score for a simulator flight and shows it. A root view model holds an
 * ordered list of phase view models, each phase holds tracker view models, and points add up from
 * trackers to phases to an overall percentage string. On each simulator status sample, every phase
 * first updates its active and completed flags, and then only the active phases run their
 * trackers. When anything changed, the total is recomputed and saved under the flight id.
 * InitForTracking must run before Compute, because phases and trackers read the tracker, flight
 * and aircraft it stores. A second root constructor builds a read-only view from a saved score
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariTec.Api;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;
using BrariTec.SharedBusiness;

namespace BrariTec.Client
{
	/// <summary>
	/// Root of the score tree; each phase keeps a Parent reference to it, so trackers reach it
	/// through Parent.Parent.
	/// </summary>
	public class VMFlightScore : BaseViewModel
	{
		private DateTime _lastSaveTime;
		private string _scoreDisplay;
		private string _title;
		private RadMap _map;
		private Flight _flight;
		/// <summary>
		/// UTC deadline after which the selected map events are cleared; each Select moves it ten
		/// seconds ahead of now.
		/// </summary>
		private DateTime? _unselectMapEventsDate;
		/// <summary>
		/// Background waiter for that deadline; Select only starts a new one while this is null.
		/// </summary>
		private ThreadCatch _unselectMapEventsThread;

		public DateTime LastSaveTime
		{
			get
			{
				return _lastSaveTime;
			}
			set
			{
				this._lastSaveTime = value;
				this.OnPropertyChanged("LastSaveTime");
			}
		}


		public string ScoreDisplay
		{
			get
			{
				return this._scoreDisplay;
			}
			set
			{
				this._scoreDisplay = value;
				this.OnPropertyChanged("ScoreDisplay");
			}
		}

		public string Title
		{
			get
			{
				return this._title;
			}
			set
			{
				this._title = value;
				this.OnPropertyChanged("Title");
			}
		}

		/// <summary>
		/// Set once in the constructors and raises no change notification.
		/// </summary>
		public bool IsEnabled { get; set; }

		public ObservableRangeCollection<VMFlightScoreMapEvent> MapEvents { get; set; }
		/// <summary>
		/// Phases is FixedPhases followed by ScrollablePhases; the same objects sit in both, and
		/// all scoring loops over Phases.
		/// </summary>
		public List<VMFlightScorePhase> Phases { get; set; }
		public List<VMFlightScorePhase> FixedPhases { get; set; }
		public List<VMFlightScorePhase> ScrollablePhases { get; set; }


		/// <summary>
		/// Live constructor: the company flag decides whether scoring is enabled, and the phase set
		/// is fixed at one phase in FixedPhases plus ten scrollable phases in flight order.
		/// </summary>
		public VMFlightScore()
		{
			this.IsEnabled = !CurrentCompany.DisableFlightScoring;
			this.Title = "Live Flight Score";
			this.MapEvents = new ObservableRangeCollection<VMFlightScoreMapEvent>();
			
			this.FixedPhases = new List<VMFlightScorePhase> { new VM_FSP_00General(this) };
			this.ScrollablePhases = new List<VMFlightScorePhase>
			{
				new VM_FSP_01AircraftPreparation(this),
				new VM_FSP_02EngineOn(this),
				new VM_FSP_03DepartureTaxi(this),
				new VM_FSP_04TakeOff(this),
				new VM_FSP_05InitialClimb(this),
				new VM_FSP_06Enroute(this),
				new VM_FSP_07Approach(this),
				new VM_FSP_08Landing(this),
				new VM_FSP_09ArrivalTaxi(this),
				new VM_FSP_10EngineOff(this)
			};
			this.Phases = new List<VMFlightScorePhase>();
			this.Phases.AddRange(this.FixedPhases);
			this.Phases.AddRange(this.ScrollablePhases);
		}
		/// <summary>
		/// Read-only constructor: each saved phase becomes a VM_FSP_ReadOnly that is scored at once
		/// and added to the scrollable list, so FixedPhases stays empty here.
		/// </summary>
		public VMFlightScore(FlightScore score)
		{
			this.IsEnabled = true;
			this.Title = "Flight Score";
			this.MapEvents = new ObservableRangeCollection<VMFlightScoreMapEvent>();
			this.Phases = new List<VMFlightScorePhase>();
			this.ScrollablePhases = new List<VMFlightScorePhase>();
			this.FixedPhases = new List<VMFlightScorePhase>();
			foreach (var savedPhase in score.Phases)
			{
				VM_FSP_ReadOnly phaseVM = new VM_FSP_ReadOnly(this, savedPhase);
				phaseVM.ComputeScore();
				this.Phases.Add(phaseVM);
				this.ScrollablePhases.Add(phaseVM);
			}
			this.ComputeScore();
		}

		/// <summary>
		/// Without a map, Select still fills MapEvents but skips moving the view.
		/// </summary>
		public void SetMap(RadMap map)
		{
			this._map = map;
		}

		/// <summary>
		/// Restores each phase from any score saved for this flight by matching PhaseId; a phase
		/// with no match gets a null saved phase and starts fresh, and every phase gets the same
		/// exception list for the aircraft type.
		/// </summary>
		public void InitForTracking(FlightTracker tracker, Flight flight, Aircraft aircraft)
		{
			FlightScore savedScore = FlightScoreBusiness.Load(flight.Id);
			List<FlightScoringException> exceptions = SoapClient.GetFlightScoringExceptions(AccessParams, CurrentCompany.Id, aircraft.AircraftTypeId).Content;
			// Compute saves under this flight's id, so this must be set before the first Compute.
			this._flight = flight;
			foreach (var vmphase in this.Phases)
			{
				FlightScorePhase savedPhase = null;
				if (savedScore != null)
				{
					savedPhase = savedScore.Phases.FirstOrDefault(p => p.PhaseId == vmphase.PhaseId);
				}
				vmphase.InitForTracking(tracker, flight, aircraft, savedPhase, exceptions);
				vmphase.ComputeScore();
			}
			this.ComputeScore();
		}

		/// <summary>
		/// Uses two passes per sample. Transitions run first, so a phase that ends on this sample
		/// does not score it, and a phase that starts on this sample does score it.
		/// </summary>
		public void Compute(SimAircraftStatus e)
		{
			bool updated = false;
			foreach (var p in this.Phases)
			{
				if (p.ComputeActiveAndCompletion(e))
				{
					updated = true;
				}
			}
			foreach (var p in this.Phases.Where(p => p.IsActive).ToList())
			{
				if (p.Compute(e))
				{
					updated = true;
				}
			}
			// Saves only when a phase changed state or a tracker score changed; LastSaveTime is
			// stamped just before the save.
			if (updated)
			{
				this.ComputeScore();
				this.LastSaveTime = DateTime.UtcNow;
				FlightScoreBusiness.Save(this._flight.Id, this);
			}
		}
		/// <summary>
		/// Sums over all phases. Example: phases worth 10 and 20 scoring 8 and 15 give 23 / 30,
		/// which P1 shows as about 76.7% (23 / 30).
		/// </summary>
		public void ComputeScore()
		{
			int maxScore = this.Phases.Sum(p => p.MaxScore);
			int score = this.Phases.Sum(p => p.Score);
			double perc = ((double)score) / maxScore;
			ScoreDisplay = string.Format("{0:P1} ({1} / {2})", perc, score, maxScore);
		}

		/// <summary>
		/// Replaces the shown events with this tracker's events, fits the map to their locations
		/// and schedules clearing. Each call pushes the deadline to now plus ten seconds, and a
		/// waiter that is already running picks it up because it rereads the field.
		/// </summary>
		public void Select(VMFlightScoreTracker fst)
		{
			this.MapEvents.Clear();
			this.MapEvents.AddRange(fst.MapEvents);
			if (this._map != null)
			{
				var locations = this.MapEvents.Select(e => e.Location).ToList();
				Helper.SetBestView(this._map, locations);
			}

			this._unselectMapEventsDate = DateTime.UtcNow.AddSeconds(10);
			if (this._unselectMapEventsThread == null)
			{
				this._unselectMapEventsThread = new ThreadCatch(() =>
				{
					// Sleeps until the deadline and then checks again, since a later Select may
					// have moved it forward during the sleep.
					while (this._unselectMapEventsDate != null && DateTime.UtcNow < this._unselectMapEventsDate)
					{
						System.Threading.Thread.Sleep(this._unselectMapEventsDate.Value - DateTime.UtcNow);
					}
					// The collection is cleared on the UI thread rather than on this background
					// thread.
					ViewModelBase.InvokeOnUIThread(() =>
					{
						this.MapEvents.Clear();
					});
					// Cleared so the next Select after this point starts a new waiter.
					this._unselectMapEventsThread = null;
				});
				this._unselectMapEventsThread.Start();
			}
		}
	}
	public class VMFlightScoreMapEvent : BaseViewModel
	{
		public Location Location { get; set; }
		public FlightEventPoint Event { get; }

		public VMFlightScoreMapEvent(FlightEventPoint p)
		{
			this.Event = p;
			// The marker is placed at the aircraft position recorded with the event.
			this.Location = new Location(p.Aircraft.Latitude, p.Aircraft.Longitude);
		}
	}
	/// <summary>
	/// Base for one flight phase. Subclasses give the statuses that make it active (null means
	/// always active), the statuses that reopen it after completion, and their own init and
	/// per-sample work. The base handles transitions, the tracker roll-up, display text and colors.
	/// </summary>
	public abstract class VMFlightScorePhase : BaseViewModel
	{
		private bool _isActive;
		private bool _isCompleted;
		private int _score;
		private string _name;
		private int _maxScore;
		private string _scoreColor;
		private string _backgroundColor;
		private string _barBackgroundColor;
		private string _scoreDisplay;
		private bool _isExpanded;
		private string _phaseColor;
		private string _instructions;
		private bool _showInstructions;
		/// <summary>
		/// Set by InitForTracking; ComputeActiveAndCompletion reads _tracker.Status, so it needs
		/// this set first.
		/// </summary>
		protected FlightTracker _tracker;
		protected Flight _flight;
		protected Aircraft _aircraft;

		public abstract string PhaseId { get; }
		public abstract List<InFlightStatus> ActiveStatuses { get; }
		public abstract List<InFlightStatus> UncompleteStatuses { get; }
		public abstract void InitIntern(Flight flight, Aircraft aircraft, FlightScorePhase phase);
		public abstract void ComputeIntern(SimAircraftStatus e);

		public bool IsActive
		{
			get
			{
				return _isActive;
			}
			set
			{
				this._isActive = value;
				this.OnPropertyChanged("IsActive");
			}
		}
		public bool IsCompleted
		{
			get
			{
				return _isCompleted;
			}
			set
			{
				this._isCompleted = value;
				this.OnPropertyChanged("IsCompleted");
			}
		}

		public int Score
		{
			get
			{
				return _score;
			}
			set
			{
				this._score = value;
				this.OnPropertyChanged("Score");
			}
		}

		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
				this.OnPropertyChanged("Name");
			}
		}

		public int MaxScore
		{
			get
			{
				return _maxScore;
			}
			set
			{
				this._maxScore = value;
				this.OnPropertyChanged("MaxScore");
			}
		}

		public string ScoreColor
		{
			get
			{
				return _scoreColor;
			}
			set
			{
				this._scoreColor = value;
				this.OnPropertyChanged("ScoreColor");
			}
		}

		public string BackgroundColor
		{
			get
			{
				return this._backgroundColor;
			}
			set
			{
				this._backgroundColor = value;
				this.OnPropertyChanged("BackgroundColor");
			}
		}

		public string BarBackgroundColor
		{
			get
			{
				return this._barBackgroundColor;
			}
			set
			{
				this._barBackgroundColor = value;
				this.OnPropertyChanged("BarBackgroundColor");
			}
		}

		public string ScoreDisplay
		{
			get
			{
				return this._scoreDisplay;
			}
			set
			{
				this._scoreDisplay = value;
				this.OnPropertyChanged("ScoreDisplay");
			}
		}

		public bool IsExpanded
		{
			get
			{
				return this._isExpanded;
			}
			set
			{
				this._isExpanded = value;
				this.OnPropertyChanged("IsExpanded");
			}
		}

		public string PhaseColor
		{
			get
			{
				return this._phaseColor;
			}
			set
			{
				this._phaseColor = value;
				this.OnPropertyChanged("PhaseColor");
			}
		}

		public string Instructions
		{
			get
			{
				return this._instructions;
			}
			set
			{
				this._instructions = value;
				this.OnPropertyChanged("Instructions");
			}
		}

		public bool ShowInstructions
		{
			get
			{
				return this._showInstructions;
			}
			set
			{
				this._showInstructions = value;
				this.OnPropertyChanged("ShowInstructions");
			}
		}

		/// <summary>
		/// InitForTracking drops any tracker whose id appears in a scoring exception.
		/// </summary>
		public List<VMFlightScoreTracker> Trackers { get; set; }
		public BaseCommand ToggleIsExpandedCommand { get; set; }
		// xaml object mapped to this phase
		public FrameworkElement FrameworkElement { get; set; }

		public VMFlightScore Parent { get; set; }

		public VMFlightScorePhase(VMFlightScore parent)
		{
			this.InitParent(parent);
			this.Trackers = new List<VMFlightScoreTracker>();
			this.ToggleIsExpandedCommand = new BaseCommand(this.CMDToggleIsExpanded);
		}

		/// <summary>
		/// Recomputes ShowInstructions only when IsExpanded changes, so instructions show while the
		/// phase is expanded and the text is not blank.
		/// </summary>
		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);
			if (propertyName == nameof(IsExpanded))
			{
				this.ShowInstructions = this.IsExpanded && !string.IsNullOrWhiteSpace(Instructions);
			}
		}

		/// <summary>
		/// InitIntern runs first, so the exception filter and the restore loop work on whatever
		/// Trackers holds after it.
		/// </summary>
		public void InitForTracking(FlightTracker tracker, Flight flight, Aircraft aircraft, FlightScorePhase savedPhase, List<FlightScoringException> exceptions)
		{
			this._tracker = tracker;
			this._flight = flight;
			this._aircraft = aircraft;

			this.InitIntern(flight, aircraft, savedPhase);

			// Drops a tracker if any exception lists its id; an empty exception list drops none.
			this.Trackers.RemoveAll(t => exceptions.Any(e => e.TrackerIds.Contains(t.TrackerId)));

			if (savedPhase != null)
			{
				this.IsActive = savedPhase.IsActive;
				this.IsCompleted = savedPhase.IsCompleted;
				this.Name = savedPhase.Name;
				// A restored phase starts expanded exactly when it was saved as active.
				this.IsExpanded = this.IsActive;
			}
			foreach (var t in this.Trackers)
			{
				FlightScoreEntry savedEntry = null;
				if (savedPhase != null)
				{
					// Matches saved entries by TrackerId; a tracker with no match is initialized
					// with null.
					savedEntry = savedPhase.Entries.FirstOrDefault(e => e.TrackerId == t.TrackerId);
				}
				t.InitForTracking(tracker, flight, aircraft, savedEntry);
			}
		}
		public void InitParent(VMFlightScore parent)
		{
			this.Parent = parent;
		}

		/// <summary>
		/// The return value reflects only tracker score changes; ComputeIntern and the display
		/// refresh do not affect it.
		/// </summary>
		public bool Compute(SimAircraftStatus e)
		{
			bool updated = this.ComputeTrackers(e);

			this.ComputeIntern(e);

			this.ComputeScore();

			return updated;
		}

		public bool ComputeTrackers(SimAircraftStatus e)
		{
			bool updated = false;
			foreach (var t in this.Trackers)
			{
				if (t.Compute(e))
				{
					updated = true;
				}
			}
			return updated;
		}
		/// <summary>
		/// With no trackers, both values are 0. The score stays hidden until the phase has started:
		/// an untouched phase worth 5 shows "? / 5", and once active with 4 points it shows "4 /
		/// 5".
		/// </summary>
		public void ComputeScore()
		{
			if (this.Trackers.Count == 0)
			{
				this.Score = 0;
				this.MaxScore = 0;
			}
			else
			{
				this.Score = this.Trackers.Sum(t => t.Score);
				this.MaxScore = this.Trackers.Sum(t => t.MaxScore);
			}
			if (this.IsActive || this.IsCompleted)
			{
				this.ScoreDisplay = string.Format("{0} / {1}", this.Score, this.MaxScore);
			}
			else
			{
				this.ScoreDisplay = string.Format("? / {0}", this.MaxScore);
			}
			this.ComputeColors();
		}
		/// <summary>
		/// Compares the tracker's current status with the phase's status lists. Example with
		/// ActiveStatuses {A}: when the status moves from A to B, the phase is marked completed,
		/// its trackers drop their warnings, it collapses and true is returned. If a status in
		/// UncompleteStatuses comes first, completion is cleared and a later return to A is treated
		/// as a fresh activation.
		/// </summary>
		public bool ComputeActiveAndCompletion(SimAircraftStatus e)
		{
			bool updated = false;
			var wasActive = this.IsActive;
			var wasCompleted = this.IsCompleted;
			var isActive = this.ActiveStatuses == null || this.ActiveStatuses.Contains(this._tracker.Status);
			// Runs before the activation branch, so after a restart the activation sees
			// IsCompleted false and passes isReactivated false.
			if ((this.IsCompleted && this.UncompleteStatuses != null) && this.UncompleteStatuses.Contains(this._tracker.Status))
			{
				// sequence has been restarted
				this.IsCompleted = false;
				foreach (var t in this.Trackers)
				{
					t.OnPhaseUncompleted(e);
				}
			}
			if (this.IsActive && !isActive)
			{
				// phase has just been completed
				this.IsCompleted = true;
				foreach (var t in this.Trackers)
				{
					t.OnPhaseCompleted(e);
				}
				this.OnCompleted();
				this.IsExpanded = false;
			}
			else if (!this.IsActive && isActive)
			{
				// phase has just been activated
				var isReactivated = this.IsCompleted;
				// isReactivated is true only when the phase becomes active again while still
				// marked completed.
				foreach (var t in this.Trackers)
				{
					t.OnPhaseActivated(e, isReactivated);
				}
				this.IsExpanded = true;
				this.IsCompleted = false;
				// naive way to display the current element
				this.FrameworkElement?.BringIntoView();
				if (!LocalConf.Current.NoSoundInFlightTracker)
				{
					Helper.PlaySound("Resources\\Sounds\\start_phase.wav", true, -1);
				}
				// don't send event for 'General'
				if (this.PhaseId != "VM_FSP_General")
				{
					this._tracker.AddFlightEvent(FlightEventType.PhaseStarted, message: Name + " phase started");
				}
			}
			// Assigned only after the branches, because the branches compare the previous IsActive
			// with the new value.
			this.IsActive = isActive;
			// Reports an update and redraws only when the final flags differ from the ones
			// captured on entry.
			if (wasActive != this.IsActive || wasCompleted != this.IsCompleted)
			{
				updated = true;
				this.ComputeColors();
				this.ComputeScore();
			}
			return updated;
		}
		/// <summary>
		/// Active phases always use one fixed scheme, completed phases are colored by result, and
		/// all others use greys. A completed phase with no trackers has Score == MaxScore == 0, so
		/// it gets the full-marks color.
		/// </summary>
		protected void ComputeColors()
		{
			//- dark blue #1f2833
			//- grey 8e8e8e
			//- light blue #05E6C0
			//- dark green #17aa17

			if (this.IsActive)
			{
				//- lightgrey #7a8489
				//- blue 1c4569
				//- yellow #ffdb00
				//- orange #f29538
				//- red #f44336
				//- darkgreen #a9d13c
				this.BackgroundColor = "#56758f"; //blue
				this.BarBackgroundColor = "#1f2833"; // dark blue
				this.ScoreColor = "#3da5fa"; // light blue
			}
			else if (this.IsCompleted)
			{
				this.BackgroundColor = "#8e8e8e"; // light grey
				this.BarBackgroundColor = "#1f2833"; // dark blue
				if (Score == MaxScore)
				{
					this.ScoreColor = "#17aa17"; // dark green
				}
				else if (Score == 0)
				{
					this.ScoreColor = "#f44336"; // red
				}
				else
				{
					this.ScoreColor = "#f29538"; // orange
				}
			}
			else
			{
				this.BackgroundColor = "#3f4449"; // darker grey
				this.BarBackgroundColor = "#2f363e"; // very dark grey
				this.ScoreColor = "#a0a5aa"; // mid grey
			}
		}
		private void CMDToggleIsExpanded()
		{
			this.IsExpanded = !this.IsExpanded;
		}
		/// <summary>
		/// Called after the trackers are told of completion and before the phase collapses.
		/// </summary>
		protected virtual void OnCompleted()
		{ }
	}
	/// <summary>
	/// Base for one scored criterion inside a phase. The score moves by ScoreUpdateStep, decreases
	/// are spaced by MinDecreaseDelay, and warned decreases wait WarningDelay first. All timing
	/// uses the simulator zulu time of each sample.
	/// </summary>
	public abstract class VMFlightScoreTracker : BaseViewModel
	{
		private string _name;
		private int _score;
		private int _maxScore;
		private int _scoreUpdateStep;
		private bool _canSelect;
		private string _warningTimeDisplay;
		private string _currentValueDisplay;
		protected FlightTracker _tracker;
		protected Flight _flight;
		protected Aircraft _aircraft;
		/// <summary>
		/// Simulator time of the last applied decrease; null until the first one, or after a warned
		/// decrease clears it.
		/// </summary>
		private DateTime? _lastDecreaseDate;
		/// <summary>
		/// Simulator time when the pending warning started; null when no warning is pending.
		/// </summary>
		private DateTime? _lastWarningDate;

		public abstract string TrackerId { get; }
		public abstract void InitIntern();
		public abstract void ComputeIntern(SimAircraftStatus e);

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				this._name = value;
				this.OnPropertyChanged("Name");
			}
		}

		public int Score
		{
			get
			{
				return _score;
			}
			set
			{
				this._score = value;
				this.OnPropertyChanged("Score");
			}
		}

		public int MaxScore
		{
			get
			{
				return _maxScore;
			}
			set
			{
				this._maxScore = value;
				this.OnPropertyChanged("MaxScore");
			}
		}

		public int ScoreUpdateStep
		{
			get
			{
				return _scoreUpdateStep;
			}
			set
			{
				this._scoreUpdateStep = value;
				this.OnPropertyChanged("ScoreUpdateStep");
			}
		}

		public bool CanSelect
		{
			get
			{
				return _canSelect;
			}
			set
			{
				this._canSelect = value;
				this.OnPropertyChanged("CanSelect");
			}
		}

		public string WarningTimeDisplay
		{
			get
			{
				return this._warningTimeDisplay;
			}
			set
			{
				this._warningTimeDisplay = value;
				this.OnPropertyChanged("WarningTimeDisplay");
			}
		}

		public string CurrentValueDisplay
		{
			get
			{
				return this._currentValueDisplay;
			}
			set
			{
				this._currentValueDisplay = value;
				this.OnPropertyChanged("CurrentValueDisplay");
			}
		}

		public List<VMFlightScoreMapEvent> MapEvents { get; set; }
		public TimeSpan MinDecreaseDelay { get; set; }
		public TimeSpan WarningDelay { get; set; }
		public BaseCommand SelectMapEventsCommand { get; set; }

		public VMFlightScorePhase Parent { get; set; }

		/// <summary>
		/// Defaults: steps of 1 point, at most one decrease per 30 s of simulator time, and a 60 s
		/// grace period after a warning.
		/// </summary>
		public VMFlightScoreTracker(VMFlightScorePhase parent)
		{
			this.Parent = parent;
			this.ScoreUpdateStep = 1;
			this.MapEvents = new List<VMFlightScoreMapEvent>();
			this.MinDecreaseDelay = TimeSpan.FromSeconds(30);
			this.WarningDelay = TimeSpan.FromSeconds(60);
			this.SelectMapEventsCommand = new BaseCommand(this.CMDSelectMapEvents);
		}

		/// <summary>
		/// InitIntern runs before the restore, so a saved Score and Name replace what it set, while
		/// MaxScore keeps its value from InitIntern. Saved events are appended to MapEvents.
		/// </summary>
		public void InitForTracking(FlightTracker tracker, Flight flight, Aircraft aircraft, FlightScoreEntry savedEntry)
		{
			this._tracker = tracker;
			this._flight = flight;
			this._aircraft = aircraft;
			this.InitIntern();
			if (savedEntry != null)
			{
				this.Score = savedEntry.Score;
				this.Name = savedEntry.Name;
				if (savedEntry.Events != null)
				{
					this.MapEvents.AddRange(savedEntry.Events.Select(e => new VMFlightScoreMapEvent(e)));
				}
			}
		}
		/// <summary>
		/// Reports a change only when the score moved; the warning countdown text is refreshed on
		/// every sample either way.
		/// </summary>
		public bool Compute(SimAircraftStatus e)
		{
			var score = this.Score;
			this.ComputeIntern(e);
			this.ComputeWarningTimeDisplay(e);
			return this.Score != score;
		}
		/// <summary>
		/// Completion cancels any pending warning, so the countdown text becomes null and the
		/// current value text is cleared.
		/// </summary>
		public virtual void OnPhaseCompleted(SimAircraftStatus e)
		{
			this.ResetWarning(e);
			this.ComputeWarningTimeDisplay(e);
			this.CurrentValueDisplay = null;
		}
		public virtual void OnPhaseActivated(SimAircraftStatus e, bool isReactivated)
		{
		}
		public virtual void OnPhaseUncompleted(SimAircraftStatus e)
		{
		}
		/// <summary>
		/// Refuses at zero, or when the last decrease was less than MinDecreaseDelay ago. Example
		/// with 30 s: after a decrease at t=0, a call at t=20 returns false and another decrease
		/// becomes possible from t=30.
		/// </summary>
		private bool DecreaseScoreIntern(SimAircraftStatus e)
		{
			if (this.Score == 0)
			{
				return false;
			}
			// don't decrease twice within the minimum decrease delay
			if (this._lastDecreaseDate != null && e.FSZuluTime - this._lastDecreaseDate.Value < this.MinDecreaseDelay)
			{
				return false;
			}
			this.Score -= this.ScoreUpdateStep;
			this._lastDecreaseDate = e.FSZuluTime;
			return true;
		}
		protected void DecreaseScoreWithMessage(SimAircraftStatus e, string message)
		{
			if (this.Score == 0)
			{
				return;
			}
			this.DecreaseScoreWithEvent(e, FlightEventType.ScoreDecreased, message: message);
		}
		/// <summary>
		/// A flight event is logged only when the decrease really happened; a non-null event then
		/// becomes a map event and updates CanSelect.
		/// </summary>
		protected void DecreaseScoreWithEvent(SimAircraftStatus e, FlightEventType eventType, double eventValue = 0, string message = null)
		{
			if (this.Score == 0)
			{
				return;
			}
			if (this.DecreaseScoreIntern(e))
			{
				var f = this._tracker.AddFlightEvent(eventType, eventValue, message: message);
				if (f != null)
				{
					this.MapEvents.Add(new VMFlightScoreMapEvent(f));
				}
				this.ComputeCanSelect();
			}
		}
		/// <summary>
		/// Two-step penalty. The first call only starts a warning and logs the optional warning
		/// event. Calls within WarningDelay do nothing, and the first call beyond it clears the
		/// warning and the decrease timer, so MinDecreaseDelay cannot block that decrease. Example
		/// with 60 s: warning at t=0, nothing at t=30 or t=60, decrease at t=61.
		/// </summary>
		protected void DecreaseScoreWithWarning(SimAircraftStatus e, string message = null, FlightEventType eventType = FlightEventType.ScoreDecreased, double eventValue = 0, FlightEventType? warningEventType = null, double warningEventValue = 0)
		{
			if (this.Score == 0)
			{
				return;
			}
			if (this._lastWarningDate == null)
			{
				this._lastWarningDate = e.FSZuluTime;
				if (warningEventType != null)
				{
					this._tracker.AddFlightEvent(warningEventType.Value, warningEventValue);
				}
			}
			else if (e.FSZuluTime - this._lastWarningDate > this.WarningDelay)
			{
				// warning delay has elapsed, do decrease
				this._lastWarningDate = null;
				this._lastDecreaseDate = null;
				this.DecreaseScoreWithEvent(e, eventType, eventValue, message);
			}
		}
		/// <summary>
		/// Cancels the pending warning, so the next warned call starts a new 60 s wait.
		/// </summary>
		protected void ResetWarning(SimAircraftStatus e)
		{
			this._lastWarningDate = null;
		}
		/// <summary>
		/// Stops once Score equals MaxScore; with the default step, each call adds one point and no
		/// timer applies.
		/// </summary>
		protected void IncreaseScore(SimAircraftStatus e)
		{
			if (this.Score == this.MaxScore)
			{
				return;
			}
			this.Score += this.ScoreUpdateStep;
		}
		protected void ComputeCanSelect()
		{
			this.CanSelect = this.MapEvents != null && this.MapEvents.Count > 0;
		}
		/// <summary>
		/// Shows the seconds left before a warned decrease. Example: a warning started 45 s ago
		/// with a 60 s delay shows "15 sec"; the text is hidden when no warning is pending or the
		/// score is zero.
		/// </summary>
		private void ComputeWarningTimeDisplay(SimAircraftStatus e)
		{
			if (this._lastWarningDate == null || Score == 0)
			{
				this.WarningTimeDisplay = null;
				return;
			}
			var e2 = e.FSZuluTime - this._lastWarningDate.Value;
			var e3 = this.WarningDelay - e2;
			this.WarningTimeDisplay = string.Format("{0:N0} sec", e3.TotalSeconds);
		}
		/// <summary>
		/// Goes up through the phase to the root, whose single MapEvents collection then shows this
		/// tracker's events.
		/// </summary>
		private void CMDSelectMapEvents()
		{
			this.Parent.Parent.Select(this);
		}
	}
}
