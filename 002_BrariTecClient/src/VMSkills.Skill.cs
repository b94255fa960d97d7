/*
 * Holds the display state for one skill-tree node: title, background image, up to five Bulle
 * markers with their tooltips, the Bulle cost, and whether the node can be bought or raised.
 * Reload derives every value from the owning VMSkills' AcquiredSkills, SkillsInfos and
 * RemainingPoints, so the parent must fill those before it builds a node. After any change to that
 * shared state, the parent reloads every node. Each setter raises a change notification, so bound
 * views follow Reload. The increment command hands the node back to the parent, which edits the
 * shared lists.
 */
using BrariTec.Api;
using System.Linq;

namespace BrariTec.Client {
	public class VMSkill : BaseViewModel {

		private bool _isAcquired;
		public bool IsAcquired {
			get { return _isAcquired; }
			set {
				_isAcquired = value;
				OnPropertyChanged("IsAcquired");
			}
		}

		private bool _bulle1Acquired;
		public bool Bulle1Acquired {
			get { return _bulle1Acquired; }
			set {
				_bulle1Acquired = value;
				OnPropertyChanged("Bulle1Acquired");
			}
		}

		private bool _bulle2Acquired;
		public bool Bulle2Acquired {
			get { return _bulle2Acquired; }
			set {
				_bulle2Acquired = value;
				OnPropertyChanged("Bulle2Acquired");
			}
		}

		private bool _bulle3Acquired;
		public bool Bulle3Acquired {
			get { return _bulle3Acquired; }
			set {
				_bulle3Acquired = value;
				OnPropertyChanged("Bulle3Acquired");
			}
		}

		private bool _bulle4Acquired;
		public bool Bulle4Acquired {
			get { return _bulle4Acquired; }
			set {
				_bulle4Acquired = value;
				OnPropertyChanged("Bulle4Acquired");
			}
		}

		private bool _bulle5Acquired;
		public bool Bulle5Acquired {
			get { return _bulle5Acquired; }
			set {
				_bulle5Acquired = value;
				OnPropertyChanged("Bulle5Acquired");
			}
		}

		private bool _showBulle1;
		public bool ShowBulle1 {
			get { return _showBulle1; }
			set {
				_showBulle1 = value;
				OnPropertyChanged("ShowBulle1");
			}
		}

		private bool _showBulle2;
		public bool ShowBulle2 {
			get { return _showBulle2; }
			set {
				_showBulle2 = value;
				OnPropertyChanged("ShowBulle2");
			}
		}

		private bool _showBulle3;
		public bool ShowBulle3 {
			get { return _showBulle3; }
			set {
				_showBulle3 = value;
				OnPropertyChanged("ShowBulle3");
			}
		}

		private bool _showBulle4;
		public bool ShowBulle4 {
			get { return _showBulle4; }
			set {
				_showBulle4 = value;
				OnPropertyChanged("ShowBulle4");
			}
		}

		private bool _showBulle5;
		public bool ShowBulle5 {
			get { return _showBulle5; }
			set {
				_showBulle5 = value;
				OnPropertyChanged("ShowBulle5");
			}
		}

		private string _skillTooltip;
		public string SkillTooltip {
			get { return _skillTooltip; }
			set {
				_skillTooltip = value;
				OnPropertyChanged("SkillTooltip");
			}
		}

		private int _bulleCost;
		public int BulleCost {
			get { return _bulleCost; }
			set {
				_bulleCost = value;
				OnPropertyChanged("BulleCost");
			}
		}

		private string _bulle1Tooltip;
		public string Bulle1Tooltip {
			get { return _bulle1Tooltip; }
			set {
				_bulle1Tooltip = value;
				OnPropertyChanged("Bulle1Tooltip");
			}
		}

		private string _bulle2Tooltip;
		public string Bulle2Tooltip {
			get { return _bulle2Tooltip; }
			set {
				_bulle2Tooltip = value;
				OnPropertyChanged("Bulle2Tooltip");
			}
		}

		private string _bulle3Tooltip;
		public string Bulle3Tooltip {
			get { return _bulle3Tooltip; }
			set {
				_bulle3Tooltip = value;
				OnPropertyChanged("Bulle3Tooltip");
			}
		}

		private string _bulle4Tooltip;
		public string Bulle4Tooltip {
			get { return _bulle4Tooltip; }
			set {
				_bulle4Tooltip = value;
				OnPropertyChanged("Bulle4Tooltip");
			}
		}

		private string _bulle5Tooltip;
		public string Bulle5Tooltip {
			get { return _bulle5Tooltip; }
			set {
				_bulle5Tooltip = value;
				OnPropertyChanged("Bulle5Tooltip");
			}
		}

		private bool _showIncrementButton;
		public bool ShowIncrementButton {
			get { return _showIncrementButton; }
			set {
				_showIncrementButton = value;
				OnPropertyChanged("ShowIncrementButton");
			}
		}

		private string _backgroundImage;
		public string BackgroundImage {
			get { return _backgroundImage; }
			set {
				_backgroundImage = value;
				OnPropertyChanged("BackgroundImage");
			}
		}

		private bool _canAcquire;
		public bool CanAcquire {
			get { return _canAcquire; }
			set {
				_canAcquire = value;
				OnPropertyChanged("CanAcquire");
			}
		}

		public string Title { get; set; }

		public BaseCommand IncrementCommand { get; set; }

		public CompanySkillEnum Skill { get; set; }
		private VMSkills _mainVM;

		/// <summary>
		/// The parent is stored before Reload runs because Reload reads the parent's lists. The
		/// increment command goes through the parent, which changes AcquiredSkills and
		/// RemainingPoints and then reloads every node, this one included.
		/// </summary>
		public VMSkill(CompanySkillEnum skill, VMSkills mainVM) {
			_mainVM = mainVM;
			this.Skill = skill;
			IncrementCommand = new BaseCommand(() => {
				mainVM.IncrementSkill(this);
			});
			Reload();
		}

		/// <summary>
		/// Recomputes every property from scratch on each call. The info entry is matched by the
		/// integer value of the two enums, and First throws InvalidOperationException if
		/// SkillsInfos has no match. A missing acquired entry is not an error; it only means the
		/// skill is not yet bought.
		/// </summary>
		public void Reload() {
			var agentSkill = _mainVM.AcquiredSkills.FirstOrDefault(s => s.Skill == Skill);
			var info = _mainVM.SkillsInfos.First(s => (int)s.Skill == (int)Skill);
			Title = info.Title;
			BackgroundImage = @"/Views/Images/SkillsTree/" + info.BackgroundImage;
			// Markers beyond MaxBulles are hidden: with MaxBulles 3, ShowBulle1 to ShowBulle3 are
			// true and ShowBulle4 and ShowBulle5 are false.
			ShowBulle1 = info.MaxBulles >= 1;
			ShowBulle2 = info.MaxBulles >= 2;
			ShowBulle3 = info.MaxBulles >= 3;
			ShowBulle4 = info.MaxBulles >= 4;
			ShowBulle5 = info.MaxBulles >= 5;
			BulleCost = info.BulleCost;
			Bulle1Tooltip = info.Bulle1Desc;
			Bulle2Tooltip = info.Bulle2Desc;
			Bulle3Tooltip = info.Bulle3Desc;
			Bulle4Tooltip = info.Bulle4Desc;
			Bulle5Tooltip = info.Bulle5Desc;
			// Needs access granted by the info and enough points for one Bulle. With a cost of 2,
			// having 2 or more points gives true and having 1 gives false.
			CanAcquire = info.CanAccess && !(_mainVM.RemainingPoints < info.BulleCost);
			// Unacquired skill: no marker is filled, the increment button is offered, and the
			// tooltip shows the first level's description.
			if(agentSkill == null) {
				IsAcquired = false;
				Bulle1Acquired = false;
				Bulle2Acquired = false;
				Bulle3Acquired = false;
				Bulle4Acquired = false;
				Bulle5Acquired = false;
				ShowIncrementButton = true;
				SkillTooltip = Bulle1Tooltip;

				return;
			}

			IsAcquired = true;
			// A level fills every marker up to it: Level 2 sets Bulle1 and Bulle2 and clears
			// Bulle3 to Bulle5.
			Bulle1Acquired = agentSkill.Level >= 1;
			Bulle2Acquired = agentSkill.Level >= 2;
			Bulle3Acquired = agentSkill.Level >= 3;
			Bulle4Acquired = agentSkill.Level >= 4;
			Bulle5Acquired = agentSkill.Level >= 5;
			// The tooltip shows the current level's description, and level 0 also uses the first
			// one. A level outside 0 to 5 leaves SkillTooltip at its earlier value.
			switch(agentSkill.Level) {
				case 0:
					SkillTooltip = Bulle1Tooltip;
					break;
				case 1:
					SkillTooltip = Bulle1Tooltip;
					break;
				case 2:
					SkillTooltip = Bulle2Tooltip;
					break;
				case 3:
					SkillTooltip = Bulle3Tooltip;
					break;
				case 4:
					SkillTooltip = Bulle4Tooltip;
					break;
				case 5:
					SkillTooltip = Bulle5Tooltip;
					break;
			}

			// The button stays until the level reaches MaxBulles: Level 2 with MaxBulles 3 shows
			// it, and Level 3 hides it.
			ShowIncrementButton = agentSkill.Level < info.MaxBulles;
		}
	}
}
