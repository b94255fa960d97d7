/*
 * Drives the company skill-tree screen by fetching the tree from the SOAP service and holding
 * three pieces of shared state: the acquired skills, their info list and the remaining points. One
 * VMSkill is exposed per skill for binding. Load must fetch, then rebuild SkillsInfos, then create
 * the nodes, because each node reads that state while it is being built. IncrementSkill only edits
 * local state; SaveCommand sends it, CancelCommand refetches and drops it, and the respec and
 * level-reset commands act on the server and then refresh. Service calls run inside Async.Run, and
 * UI work is passed back through InvokeOnUIThread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BrariTec.Api;
using BrariTec.SharedBusiness;
using CompanySkillEnum = BrariTec.Api.CompanySkillEnum;

namespace BrariTec.Client {
	public class VMSkills : BaseViewModel {

		/// <summary>
		/// IncrementSkill lowers this by one Bulle cost per purchase. Every set also rebuilds
		/// RemainingPointsDisplay through the OnPropertyChanged override.
		/// </summary>
		private int _remainingPoints;
		public int RemainingPoints {
			get { return _remainingPoints; }
			set {
				_remainingPoints = value;
				OnPropertyChanged("RemainingPoints");
			}
		}

		private VMSkill _skillFINANCE_Main_100;
		public VMSkill SkillFINANCE_Main_100 {
			get { return _skillFINANCE_Main_100; }
			set {
				_skillFINANCE_Main_100 = value;
				OnPropertyChanged("SkillFINANCE_Main_100");
			}
		}

		private VMSkill _skillFINANCE_Loans_110;
		public VMSkill SkillFINANCE_Loans_110 {
			get { return _skillFINANCE_Loans_110; }
			set {
				_skillFINANCE_Loans_110 = value;
				OnPropertyChanged("SkillFINANCE_Loans_110");
			}
		}

		private VMSkill _skillFINANCE_ParkingFee_111;
		public VMSkill SkillFINANCE_ParkingFee_111 {
			get { return _skillFINANCE_ParkingFee_111; }
			set {
				_skillFINANCE_ParkingFee_111 = value;
				OnPropertyChanged("SkillFINANCE_ParkingFee_111");
			}
		}

		private VMSkill _skillFINANCE_WeeklyOwnership_120;
		public VMSkill SkillFINANCE_WeeklyOwnership_120 {
			get { return _skillFINANCE_WeeklyOwnership_120; }
			set {
				_skillFINANCE_WeeklyOwnership_120 = value;
				OnPropertyChanged("SkillFINANCE_WeeklyOwnership_120");
			}
		}

		private VMSkill _skillFINANCE_LandingFee_121;
		public VMSkill SkillFINANCE_LandingFee_121 {
			get { return _skillFINANCE_LandingFee_121; }
			set {
				_skillFINANCE_LandingFee_121 = value;
				OnPropertyChanged("SkillFINANCE_LandingFee_121");
			}
		}

		private VMSkill _skillFBO_MAIN_200;
		public VMSkill SkillFBO_MAIN_200 {
			get { return _skillFBO_MAIN_200; }
			set {
				_skillFBO_MAIN_200 = value;
				OnPropertyChanged("SkillFBO_MAIN_200");
			}
		}

		private VMSkill _skillFBO_Ateliers_210;
		public VMSkill SkillFBO_Ateliers_210 {
			get { return _skillFBO_Ateliers_210; }
			set {
				_skillFBO_Ateliers_210 = value;
				OnPropertyChanged("SkillFBO_Ateliers_210");
			}
		}

		private VMSkill _skillFBO_Mec_220;
		public VMSkill SkillFBO_Mec_220 {
			get { return _skillFBO_Mec_220; }
			set {
				_skillFBO_Mec_220 = value;
				OnPropertyChanged("SkillFBO_Mec_220");
			}
		}

		private VMSkill _skillFBO_FuelResell_230;
		public VMSkill SkillFBO_FuelResell_230 {
			get { return _skillFBO_FuelResell_230; }
			set {
				_skillFBO_FuelResell_230 = value;
				OnPropertyChanged("SkillFBO_FuelResell_230");
			}
		}

		private VMSkill _skillFBO_WorlshopResell_240;
		public VMSkill SkillFBO_WorlshopResell_240 {
			get { return _skillFBO_WorlshopResell_240; }
			set {
				_skillFBO_WorlshopResell_240 = value;
				OnPropertyChanged("SkillFBO_WorlshopResell_240");
			}
		}

		private VMSkill _skillMISSION_Main_300;
		public VMSkill SkillMISSION_Main_300 {
			get { return _skillMISSION_Main_300; }
			set {
				_skillMISSION_Main_300 = value;
				OnPropertyChanged("SkillMISSION_Main_300");
			}
		}

		private VMSkill _skillMISSION_LastMinute_320;
		public VMSkill SkillMISSION_LastMinute_320 {
			get { return _skillMISSION_LastMinute_320; }
			set {
				_skillMISSION_LastMinute_320 = value;
				OnPropertyChanged("SkillMISSION_LastMinute_320");
			}
		}

		private VMSkill _skillMISSION_Medical_330;
		public VMSkill SkillMISSION_Medical_330 {
			get { return _skillMISSION_Medical_330; }
			set {
				_skillMISSION_Medical_330 = value;
				OnPropertyChanged("SkillMISSION_Medical_330");
			}
		}

		private VMSkill _skillMISSION_Dangerous_340;
		public VMSkill SkillMISSION_Dangerous_340 {
			get { return _skillMISSION_Dangerous_340; }
			set {
				_skillMISSION_Dangerous_340 = value;
				OnPropertyChanged("SkillMISSION_Dangerous_340");
			}
		}

		private VMSkill _skillAI_Main_400;
		public VMSkill SkillAI_Main_400 {
			get { return _skillAI_Main_400; }
			set {
				_skillAI_Main_400 = value;
				OnPropertyChanged("SkillAI_Main_400");
			}
		}

		private VMSkill _skillAI_TrainingEfficient_410;
		public VMSkill SkillAI_TrainingEfficient_410 {
			get { return _skillAI_TrainingEfficient_410; }
			set {
				_skillAI_TrainingEfficient_410 = value;
				OnPropertyChanged("SkillAI_TrainingEfficient_410");
			}
		}

		private VMSkill _skillAI_TrainingSpeed_411;
		public VMSkill SkillAI_TrainingSpeed_411 {
			get { return _skillAI_TrainingSpeed_411; }
			set {
				_skillAI_TrainingSpeed_411 = value;
				OnPropertyChanged("SkillAI_TrainingSpeed_411");
			}
		}

		private VMSkill _skillAI_Condition_420;
		public VMSkill SkillAI_Condition_420 {
			get { return _skillAI_Condition_420; }
			set {
				_skillAI_Condition_420 = value;
				OnPropertyChanged("SkillAI_Condition_420");
			}
		}

		private VMSkill _skillAI_LessFuel_421;
		public VMSkill SkillAI_LessFuel_421 {
			get { return _skillAI_LessFuel_421; }
			set {
				_skillAI_LessFuel_421 = value;
				OnPropertyChanged("SkillAI_LessFuel_421");
			}
		}

		private VMSkill _skillAI_TransportSpeed_422;
		public VMSkill SkillAI_TransportSpeed_422 {
			get { return _skillAI_TransportSpeed_422; }
			set {
				_skillAI_TransportSpeed_422 = value;
				OnPropertyChanged("SkillAI_TransportSpeed_422");
			}
		}

		private VMSkill _skillAI_MoreExp_430;
		public VMSkill SkillAI_MoreExp_430 {
			get { return _skillAI_MoreExp_430; }
			set {
				_skillAI_MoreExp_430 = value;
				OnPropertyChanged("SkillAI_MoreExp_430");
			}
		}

		private VMSkill _skillFBO_EnhancedQueries;
		public VMSkill SkillFBO_EnhancedQueries {
			get { return _skillFBO_EnhancedQueries; }
			set {
				_skillFBO_EnhancedQueries = value;
				OnPropertyChanged("SkillFBO_EnhancedQueries");
			}
		}

		private string _remainingPointsDisplay;
		public string RemainingPointsDisplay {
			get => _remainingPointsDisplay;
			set {
				_remainingPointsDisplay = value;
				OnPropertyChanged("RemainingPointsDisplay");
			}
		}

		/// <summary>
		/// Sent to ResetCompanyLevels by ResetToLevelCommand and also shown in that command's
		/// progress text.
		/// </summary>
		private int _levelToReset;
		public int LevelToReset {
			get { return _levelToReset; }
			set {
				_levelToReset = value;
				OnPropertyChanged("LevelToReset");
			}
		}

		private bool _canResetSkillTree;

		public bool CanResetSkillTree {
			get => _canResetSkillTree;
			set {
				_canResetSkillTree = value;
				OnPropertyChanged("CanResetSkillTree");
			}
		}

		/// <summary>
		/// Taken once at construction from CurrentCompany.EnableSkillTree.
		/// </summary>
		public bool CanSave { get; set; }
		public bool IsAdmin { get; set; }
		/// <summary>
		/// Every VMSkill reads this list through its parent reference. Load and Cancel replace it,
		/// while IncrementSkill and the level reset change it in place.
		/// </summary>
		public List<CompanySkill> AcquiredSkills { get; set; }
		/// <summary>
		/// ReloadSkillsInfos rebuilds this after each change to AcquiredSkills, since
		/// GetSkillsInfos takes the acquired skill list as input.
		/// </summary>
		public List<CompanySkillInfo> SkillsInfos { get; set; }

		public BaseCommand SaveCommand { get; set; }
		public BaseCommand RespecCommand { get; set; }
		public BaseCommand CancelCommand { get; set; }
		public BaseCommand ResetToLevelCommand { get; set; }
		/// <summary>
		/// Last tree fetched from the server. ResetToLevelCommand reads its RemainingPoints without
		/// fetching again.
		/// </summary>
		private WSGetSkillTreeResult _skillsTree;
		/// <summary>
		/// Filled by LoadSkills, which clears it first, so every Load replaces the full set of
		/// skill entries.
		/// </summary>
		private List<VMSkill> _allSkills;

		public VMSkills() {
			_allSkills = new List<VMSkill>();
			IsAdmin = GlobalData.IsAdmin;
			CanSave = CurrentCompany.EnableSkillTree;
			// Sends the whole local AcquiredSkills list for the current company, so every unsaved
			// increment goes at once. The screen navigates back only on success.
			SaveCommand = new BaseCommand(() => {
				Async.Run(() => {
					var result = GlobalData.Instance.SoapClient.SetSkillTree(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, AcquiredSkills);
					// On failure the message is shown and the screen stays open with the edits.
					if(!result.IsOk) {
						InvokeOnUIThread(() => {
							MessageBox.Show(Application.Current.MainWindow, result.Message ?? "The skill tree could not be saved.", "Skill Tree");
						});
						return;
					}
					InvokeOnUIThread(() => {
						Navigation.NavigateBack();
					});
				}, "Saving skills tree...");
			});
			// Asks the server for the respec cost first, then confirms on the UI thread. The
			// prompt adds a line when unspent points remain.
			RespecCommand = new BaseCommand(() => {
				Async.Run(() => {
					var cost = SoapClient.GetRespecSkillTreeCost(AccessParams, CurrentCompany.Id).Content;
					InvokeOnUIThread(() => {
						string question;
						if(RemainingPoints > 0) {
							// {0:N2} shows the cost with two decimals and group separators; for
							// example, 1234.5 appears as 1,234.50 under an English culture.
							question = string.Format("You still have skill points to spend.\r\nReset your skill tree for {0:N2} Cr.?\r\n\r\nFree the first time then 1% of the company value per operation, capped to 5%.", cost);
						}
						else {
							question = string.Format("Reset your skill tree for {0:N2} Cr.?\r\n\r\nFree the first time then 1% of the company value per operation, capped to 5%.", cost);
						}

						// Only OK starts the respec. Load runs afterwards whether or not the call
						// succeeded, so the screen shows the server's state either way.
						if(MessageBox.Show(Application.Current.MainWindow, question, "Skill Tree", MessageBoxButton.OKCancel) == MessageBoxResult.OK) {
							Async.Run(() => {
								var result = SoapClient.RespecSkillTree(AccessParams, CurrentCompany.Id);
								if(!result.IsOk) {
									InvokeOnUIThread(() => {
										MessageBox.Show(Application.Current.MainWindow, result.Message ?? "The skill tree could not be reset.", "Skill Tree");
									});
								}

								Load();
							}, "Gathering data, please wait...");
						}
					});
				}, "Respec skills tree...");
			});
			// Asks the server to reset to LevelToReset, then on the UI thread empties the local
			// list and rebuilds the infos. The existing nodes are reloaded in place rather than
			// recreated.
			ResetToLevelCommand = new BaseCommand(() => {
				Async.Run(() => {
					GlobalData.Instance.SoapClient.ResetCompanyLevels(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, LevelToReset);
					InvokeOnUIThread(() => {
						AcquiredSkills.Clear();
						ReloadSkillsInfos();
						RemainingPoints = _skillsTree.RemainingPoints;
						foreach(var skill in _allSkills) {
							skill.Reload();
						}
					});
				}, string.Format("Resetting to Level {0}...", LevelToReset));
			});
			// Refetches the tree and replaces AcquiredSkills, dropping every unsaved increment.
			// The same VMSkill objects are reloaded, so bindings keep their targets.
			CancelCommand = new BaseCommand(() => {
				Async.Run(() => {
					_skillsTree = GlobalData.Instance.SoapClient.GetSkillTree(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
					InvokeOnUIThread(() => {
						RemainingPoints = _skillsTree.RemainingPoints;
						AcquiredSkills = _skillsTree.AcquiredSkills;
						ReloadSkillsInfos();
						foreach(var skill in _allSkills) {
							skill.Reload();
						}
					});
				}, "Cancelling...");
			});
		}

		public override void Init() {
			base.Init();

			Load();
		}

		public override void Refresh() {
			base.Refresh();

			Load();
		}

		/// <summary>
		/// Calls the service directly on the calling thread. AcquiredSkills and SkillsInfos must be
		/// set before LoadSkills, because each VMSkill constructor calls Reload, which reads both.
		/// Reset is offered only when some level was spent; two skills at level 0 sum to 0 and
		/// disable it.
		/// </summary>
		private void Load() {
			_skillsTree = GlobalData.Instance.SoapClient.GetSkillTree(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
			RemainingPoints = _skillsTree.RemainingPoints;
			AcquiredSkills = _skillsTree.AcquiredSkills;
			ReloadSkillsInfos();
			LoadSkills();
			CanResetSkillTree = AcquiredSkills.Sum(s => s.Level) > 0 && CurrentCompany.EnableSkillTree;
		}

		/// <summary>
		/// Deducts one Bulle cost, then either adds a level-1 entry for a new skill or raises the
		/// existing level, capped at MaxBulles. For example, Level 4 with MaxBulles 5 becomes 5,
		/// and Level 5 stays 5. The infos are then rebuilt and every node reloaded, so markers,
		/// buttons and CanAcquire reflect the new points. Nothing reaches the server until
		/// SaveCommand.
		/// </summary>
		public void IncrementSkill(VMSkill skill) {
			var info = SkillsInfos.First(s => (int)s.Skill == (int)skill.Skill);
			RemainingPoints -= info.BulleCost;
			if(!skill.IsAcquired) {
				AcquiredSkills.Add(new CompanySkill() {
					CompanyId = GlobalData.Instance.CurrentCompany.Id,
					Level = 1,
					Skill = skill.Skill
				});
			}
			else {
				var agentSkill = AcquiredSkills.First(s => s.Skill == skill.Skill);
				agentSkill.Level = Math.Min(agentSkill.Level + 1, info.MaxBulles);
			}

			ReloadSkillsInfos();
			foreach(var acquiredSkill in _allSkills) {
				acquiredSkill.Reload();
			}
		}

		/// <summary>
		/// Passes only the skill identifiers of the acquired entries, so levels do not affect the
		/// info list.
		/// </summary>
		private void ReloadSkillsInfos() {
			var acquiredSkills = AcquiredSkills.Select(s => s.Skill).ToList();
			SkillsInfos = CompanySkillsSharedBusiness.GetSkillsInfos(acquiredSkills);
		}

		/// <summary>
		/// Creates a fresh VMSkill per skill, and each one reloads itself in its constructor.
		/// _allSkills then receives those same instances, so later reload loops reach the objects
		/// the view is bound to.
		/// </summary>
		private void LoadSkills() {
			// finance
			SkillFINANCE_Main_100 = new VMSkill(CompanySkillEnum.FINANCE_Main_100, this);
			SkillFINANCE_Loans_110 = new VMSkill(CompanySkillEnum.FINANCE_Loans_110, this);
			SkillFINANCE_ParkingFee_111 = new VMSkill(CompanySkillEnum.FINANCE_ParkingFee_111, this);
			SkillFINANCE_WeeklyOwnership_120 = new VMSkill(CompanySkillEnum.FINANCE_WeeklyOwnership_120, this);
			SkillFINANCE_LandingFee_121 = new VMSkill(CompanySkillEnum.FINANCE_LandingFee_121, this);

			// fbo
			SkillFBO_MAIN_200 = new VMSkill(CompanySkillEnum.FBO_MAIN_200, this);
			SkillFBO_Ateliers_210 = new VMSkill(CompanySkillEnum.FBO_Ateliers_210, this);
			SkillFBO_Mec_220 = new VMSkill(CompanySkillEnum.FBO_Mec_220, this);
			SkillFBO_FuelResell_230 = new VMSkill(CompanySkillEnum.FBO_FuelResell_230, this);
			SkillFBO_WorlshopResell_240 = new VMSkill(CompanySkillEnum.FBO_WorkshopResell_240, this);
			SkillFBO_EnhancedQueries = new VMSkill(CompanySkillEnum.FBO_EnhancedQueries, this);

			// missions
			SkillMISSION_Main_300 = new VMSkill(CompanySkillEnum.MISSION_Main_300, this);
			SkillMISSION_LastMinute_320 = new VMSkill(CompanySkillEnum.MISSION_LastMinute_320, this);
			SkillMISSION_Medical_330 = new VMSkill(CompanySkillEnum.MISSION_Medical_330, this);
			SkillMISSION_Dangerous_340 = new VMSkill(CompanySkillEnum.MISSION_Dangerous_340, this);

			// ai
			SkillAI_Main_400 = new VMSkill(CompanySkillEnum.AI_Main_400, this);
			SkillAI_TrainingEfficient_410 = new VMSkill(CompanySkillEnum.AI_TrainingEfficient_410, this);
			SkillAI_TrainingSpeed_411 = new VMSkill(CompanySkillEnum.AI_TrainingSpeed_411, this);
			SkillAI_Condition_420 = new VMSkill(CompanySkillEnum.AI_Condition_420, this);
			SkillAI_LessFuel_421 = new VMSkill(CompanySkillEnum.AI_LessFuel_421, this);
			SkillAI_TransportSpeed_422 = new VMSkill(CompanySkillEnum.AI_TransportSpeed_422, this);
			SkillAI_MoreExp_430 = new VMSkill(CompanySkillEnum.AI_MoreExp_430, this);

			_allSkills.Clear();
			_allSkills.Add(SkillFINANCE_Main_100);
			_allSkills.Add(SkillFINANCE_Loans_110);
			_allSkills.Add(SkillFINANCE_ParkingFee_111);
			_allSkills.Add(SkillFINANCE_WeeklyOwnership_120);
			_allSkills.Add(SkillFINANCE_LandingFee_121);
			_allSkills.Add(SkillFBO_MAIN_200);
			_allSkills.Add(SkillFBO_Ateliers_210);
			_allSkills.Add(SkillFBO_EnhancedQueries);
			_allSkills.Add(SkillFBO_Mec_220);
			_allSkills.Add(SkillFBO_FuelResell_230);
			_allSkills.Add(SkillFBO_WorlshopResell_240);
			_allSkills.Add(SkillMISSION_Main_300);
			_allSkills.Add(SkillMISSION_LastMinute_320);
			_allSkills.Add(SkillMISSION_Medical_330);
			_allSkills.Add(SkillMISSION_Dangerous_340);
			_allSkills.Add(SkillAI_Main_400);
			_allSkills.Add(SkillAI_TrainingEfficient_410);
			_allSkills.Add(SkillAI_TrainingSpeed_411);
			_allSkills.Add(SkillAI_Condition_420);
			_allSkills.Add(SkillAI_LessFuel_421);
			_allSkills.Add(SkillAI_TransportSpeed_422);
			_allSkills.Add(SkillAI_MoreExp_430);
		}

		/// <summary>
		/// Keeps RemainingPointsDisplay in step with RemainingPoints. A value of 1 gives the
		/// singular text and 0 gives the "No" text. Any other value, negatives included, is written
		/// as a number; for example, 4 gives "4 Skill points to distribute".
		/// </summary>
		protected override void OnPropertyChanged(string propertyName) {
			base.OnPropertyChanged(propertyName);
			if(propertyName == "RemainingPoints") {
				if(RemainingPoints == 1) {
					RemainingPointsDisplay = "1 Skill point to distribute";
				}
				else {
					if(RemainingPoints == 0) {
						RemainingPointsDisplay = "No Skill point to distribute";
					}
					else {
						RemainingPointsDisplay = RemainingPoints.ToString() + " Skill points to distribute";
					}
				}
			}
		}

		/// <summary>
		/// Returns true in every case. A Refresh reruns Load, which replaces the local lists and
		/// discards unsaved increments.
		/// </summary>
		public override bool CanRefresh() {
			return true;
		}
		public override bool ShouldAutoRefresh() {
			return true;
		}
	}
}
