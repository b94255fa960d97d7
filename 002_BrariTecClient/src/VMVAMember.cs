/*
 * View model for managing one virtual-airline member, plus row view models for the member's
 * aircraft and employee authorization lists. The constructor derives display values from the
 * member, wires every command to a private handler and calls UpdateRoleLocal, which computes the
 * permission flags and the selected role. Init loads the company's aircraft and employees from the
 * SOAP client and pre-checks the rows the member already has. The action handlers run server calls
 * inside Async.Run and show result.Message on failure; on success they update local role state,
 * refresh the parent list or navigate back. The OnPropertyChanged override keeps ColorStr in step
 * with Color and pushes the check-all toggles down to every row.
 */
namespace BrariTec.Client
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using Telerik.Windows.Controls;
  using BrariTec.Api;
  using static BrariTec.Client.Helper;
  using static BrariTec.Client.GlobalData;

  public class VMVAMember : BaseViewModel
  {
    private VARole _selectedRole;
    public VARole SelectedRole { get { return _selectedRole; } set { _selectedRole = value; OnPropertyChanged(nameof(SelectedRole)); } }
    private bool _isMembershipProposal;
    public bool IsMembershipProposal { get { return _isMembershipProposal; } set { _isMembershipProposal = value; OnPropertyChanged(nameof(IsMembershipProposal)); } }
    private bool _isPendingInvitation;
    public bool IsPendingInvitation { get { return _isPendingInvitation; } set { _isPendingInvitation = value; OnPropertyChanged(nameof(IsPendingInvitation)); } }
    private bool _canManage;
    public bool CanManage { get { return _canManage; } set { _canManage = value; OnPropertyChanged(nameof(CanManage)); } }

    private string _pageTitle;
    public string PageTitle { get { return _pageTitle; } set { _pageTitle = value; OnPropertyChanged(nameof(PageTitle)); } }
    private System.Windows.Media.Color _color;
    public System.Windows.Media.Color Color { get { return _color; } set { _color = value; OnPropertyChanged(nameof(Color)); } }
    private string _colorStr;
    public string ColorStr { get { return _colorStr; } set { _colorStr = value; OnPropertyChanged(nameof(ColorStr)); } }
    private bool _canCreateWorkOrders;
    public bool CanCreateWorkOrders { get { return _canCreateWorkOrders; } set { _canCreateWorkOrders = value; OnPropertyChanged(nameof(CanCreateWorkOrders)); } }
    private bool _isNotSelf;
    public bool IsNotSelf { get { return _isNotSelf; } set { _isNotSelf = value; OnPropertyChanged(nameof(IsNotSelf)); } }
    private bool _checkAllEmployees;
    public bool CheckAllEmployees { get { return _checkAllEmployees; } set { _checkAllEmployees = value; OnPropertyChanged(nameof(CheckAllEmployees)); } }
    private bool _checkAllAircrafts;
    public bool CheckAllAircrafts { get { return _checkAllAircrafts; } set { _checkAllAircrafts = value; OnPropertyChanged(nameof(CheckAllAircrafts)); } }

    public string CompanyStatusIcon { get; set; }
    public string CompanyStatusTooltip { get; set; }

    public string FlightsDisplay { get; set; }
    public List<VARole> Roles { get; set; }
    public ObservableRangeCollection<VMVAMemberAircraft> Aircrafts { get; set; }
    public ObservableRangeCollection<VMVAMemberPeople> Employees { get; set; }
    public BaseCommand ManageCommand { get; set; }
    public BaseCommand UpdateRoleCommand { get; set; }
    public BaseCommand FireCommand { get; set; }
    public BaseCommand SaveAircraftsCommand { get; set; }
    public BaseCommand SaveEmployeesCommand { get; set; }
    public BaseCommand AcceptMembershipProposalCommand { get; set; }
    public BaseCommand DeclineMembershipProposalCommand { get; set; }
    public BaseCommand CancelPendingInvitationCommand { get; set; }
    public BaseCommand SaveCommand { get; set; }
    public BaseCommand WorkOrdersCommand { get; set; }
    public BaseCommand ShowCompanyDetailsCommand { get; set; }
    public BaseCommand ShowRanksAndBadgesCommand { get; set; }
    public BaseCommand OpenHomeAirportDetailsCommand { get; set; }
    public BaseCommand TransferFreelance24HPassCommand { get; set; }

    public VAMember Member { get; set; }
    public People People { get; set; }
    private VMVAMembers _parent;
    /// <summary>
    /// Full role list, hidden roles included. SelectedRole is resolved here rather than in Roles,
    /// so a member holding a hidden role still gets a selected role.
    /// </summary>
    private List<VARole> _allRoles;

    public VMVAMember(VAMember m, People people, List<VARole> roles, VMVAMembers parent)
    {
      _parent = parent;
      People = people;
      Member = m;
      _allRoles = roles;
      // FromHtml parses the stored color string, so "#FF8800" gives R=255, G=136, B=0. Alpha is
      // forced to 255, and any stored alpha is dropped. Setting Color also sets ColorStr, through
      // the OnPropertyChanged override.
      var c = System.Drawing.ColorTranslator.FromHtml(m.Color);
      Color = System.Windows.Media.Color.FromArgb(255, c.R, c.G, c.B);
      PageTitle = $"Manage {m.Company.Name} ({m.Company.AirlineCode}) Member";
      // N1 keeps one decimal, so 42 flights and 12.34 hours show as "42 (12.3 hours)". The
      // separators follow the current culture.
      FlightsDisplay = $"{m.NumberOfFlights} ({m.FlightHours:N1} hours)";
      CompanyStatusIcon = Helper.GetCompanyCurrentModeIcon(m.Company);
      CompanyStatusTooltip = Helper.GetCompanyCurrentModeTooltip(m.Company);


      // Only non-hidden roles are offered for selection.
      Roles = roles.Where(r => !r.IsHidden).ToList();
      Aircrafts = new ObservableRangeCollection<VMVAMemberAircraft>();
      Employees = new ObservableRangeCollection<VMVAMemberPeople>();
      ManageCommand = new BaseCommand(() => Navigation.NavigateToVAMember(this));
      UpdateRoleCommand = new BaseCommand(UpdateRole);
      FireCommand = new BaseCommand(Fire);
      SaveAircraftsCommand = new BaseCommand(SaveAircrafts);
      SaveEmployeesCommand = new BaseCommand(SaveEmployees);
      AcceptMembershipProposalCommand = new BaseCommand(() => { AcceptMembershipProposal(true); });
      DeclineMembershipProposalCommand = new BaseCommand(() => { AcceptMembershipProposal(false); });
      CancelPendingInvitationCommand = new BaseCommand(CancelPendingInvitation);
      SaveCommand = new BaseCommand(Save);
      WorkOrdersCommand = new BaseCommand(WorkOrders);
      ShowCompanyDetailsCommand = new BaseCommand(ShowCompanyDetails);
      ShowRanksAndBadgesCommand = new BaseCommand(ShowRanksAndBadges);
      OpenHomeAirportDetailsCommand = new BaseCommand(OpenHomeAirportDetails);
      TransferFreelance24HPassCommand = new BaseCommand(TransferFreelance24HPass);
      // Must run after Member, People and _allRoles are assigned, because it reads all three.
      this.UpdateRoleLocal();
    }

    private void TransferFreelance24HPass()
    {
      // A transfer needs a linked user id, so without one the command does nothing.
      if(!People.UserID.HasValue)
          return;

      var companyName = $"{Member.Company.Name} ({Member.Company.AirlineCode})";
      var transferWindow = new WTransferFreelance24HPass(companyName, People.UserID.Value);
      transferWindow.Owner = Application.Current.MainWindow;
      // ShowDialog returns bool?, so only an explicit true counts as success. The transfer results
      // are then read back from the window's DataContext.
      if (transferWindow.ShowDialog() == true)
      {
        var transferVM = (VMTransferFreelance24HPass)transferWindow.DataContext;
        // Picks the suffix for the message: 1 gives "Pass", and 3 gives "Passes".
        var plural = transferVM.TransferredQuantity == 1 ? "" : "es";
        MessageBox.Show(Application.Current.MainWindow, $"{transferVM.TransferredQuantity} 24-Hour Freelance Pass{plural} transferred to {companyName}.\n\nYour remaining passes: {transferVM.RemainingPasses}", "Transfer successful", MessageBoxButton.OK);
        // Lets the parent list reload its pass count after the transfer.
        _parent.Refresh24HFreelancePasses();
      }
    }

    private void OpenHomeAirportDetails()
    {
      Navigation.NavigateToAirport(People.HomeAirportId, 0);
    }

    private void ShowRanksAndBadges()
    {
      Navigation.NavigateToRanks(Member.CompanyId);
    }

    private void ShowCompanyDetails()
    {
      Navigation.NavigateToCompanyDetail(this.Member.CompanyId);
    }

    private void UpdateRoleLocal()
    {
      // Any current-user permission value at or below Manager passes the check. Both pending
      // states (proposal and invitation) are excluded, so unconfirmed members cannot be managed.
      IsMembershipProposal = Member.VARole.Permission == VAMemberPermission.NotAcceptedMembershipProposal;
      IsPendingInvitation = Member.VARole.Permission == VAMemberPermission.NotAcceptedInvitation;
      CanManage = GlobalData.Instance.CurrentVAMember.VARole.Permission <= VAMemberPermission.Manager && Member.VARole.Permission != VAMemberPermission.NotAcceptedInvitation && Member.VARole.Permission != VAMemberPermission.NotAcceptedMembershipProposal;
      // Same pattern as CanManage with a Dispatcher threshold. It also requires the current
      // company to be a virtual airline.
      CanCreateWorkOrders = GlobalData.Instance.CurrentVAMember.VARole.Permission <= VAMemberPermission.Dispatcher && Member.VARole.Permission != VAMemberPermission.NotAcceptedInvitation && Member.VARole.Permission != VAMemberPermission.NotAcceptedMembershipProposal && CurrentCompany.IsVA;
      // Stays false when either user id is missing, when this member is the logged-in user, or
      // while the membership is still pending.
      IsNotSelf = People.UserID.HasValue && GlobalData.Instance.People.UserID.HasValue && People.UserID.Value != GlobalData.Instance.People.UserID.Value && !IsMembershipProposal && !IsPendingInvitation;
      // First throws if Member.VARoleId matches no role in _allRoles.
      SelectedRole = _allRoles.First(r => r.Id == Member.VARoleId);
    }

    private void Save()
    {
      // ColorStr is copied into Member.Color before the whole member is sent. CompanyId.Value
      // throws if the logged-in person has no company.
      Async.Run(() =>
      {
        Member.Color = ColorStr;
        var result = GlobalData.Instance.SoapClient.VASaveMember(GlobalData.Instance.AccessParams, GlobalData.Instance.People.CompanyId.Value, Member);
        if (!result.IsOk)
          ViewModelBase.InvokeOnUIThread(() => MessageBox.Show(result.Message));
      }, "Gathering data, please wait...");
    }
    /// <summary>
    /// The two SOAP calls run on the calling thread. Only the collection updates are marshalled to
    /// the UI thread. A row is pre-checked when the member's existing Aircrafts or Peoples list
    /// already contains its id. Aircraft rows are sorted by Identifier and employee rows by Pseudo.
    /// </summary>
    public override void Init()
    {
      base.Init();
      var allAircrafts = GlobalData.Instance.SoapClient.GetAircraftsByCompanyID(GlobalData.Instance.AccessParams, Member.VAId, false);
      var ac = allAircrafts.OrderBy(e => e.Aircraft.Identifier).Select(e => new VMVAMemberAircraft { AircraftId = e.Aircraft.Id, Identifier = e.Aircraft.Identifier, Type = e.Aircraft.AircraftType.DisplayName, Class = e.Aircraft.AircraftType.AircraftClass.ShortName, Authorized = Member.Aircrafts.Any(a => a.AircraftId == e.Aircraft.Id) }).ToList();
      var peoples = GlobalData.Instance.SoapClient.GetMyEmployees(Member.VAId);
      var epl = peoples.OrderBy(e => e.People.Pseudo).Select(e => new VMVAMemberPeople { PeopleId = e.People.Id, Pseudo = e.People.Pseudo, Category = e.People.Category.ToString(), Authorized = Member.Peoples.Any(a => a.EmployeeId == e.People.Id) }).ToList();
      ViewModelBase.InvokeOnUIThread(() =>
      {
        // Clearing before AddRange means a repeated Init replaces the rows instead of appending
        // duplicates.
        Aircrafts.Clear();
        Aircrafts.AddRange(ac);
        Employees.Clear();
        Employees.AddRange(epl);
      });
    }

    /// <summary>
    /// Shared by the accept and decline commands. On accept, the permission is set to Pilot locally
    /// rather than refetched, and UpdateRoleLocal then clears IsMembershipProposal and re-evaluates
    /// CanManage and the other flags. On decline, the parent list is refreshed instead.
    /// </summary>
    private void AcceptMembershipProposal(bool accept)
    {
      Async.Run(() =>
      {
        var result = GlobalData.Instance.SoapClient.VAAcceptMembershipProposal(AccessParams, GlobalData.Instance.People.CompanyId.Value, Member.Id, accept);
        if (!result.IsOk)
          ViewModelBase.InvokeOnUIThread(() => MessageBox.Show(result.Message));
        else if (accept)
        {
          Member.VARole.Permission = VAMemberPermission.Pilot;
          UpdateRoleLocal();
        }
        else
          _parent.Refresh();
      }, "Gathering data, please wait...");
    }

    private void UpdateRole()
    {
      // Choosing Founder needs confirmation first. Cancel stops the change before any server call.
      if (SelectedRole.Permission == VAMemberPermission.Founder)
      {
        if (MessageBox.Show("Warning : there can only be one Founder. \r\nAfter this operation you will have the default newcomer role.", "VA Role change", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
          return;
      }
      // Captured before Async.Run, so the request uses the role chosen at click time even if
      // SelectedRole changes meanwhile.
      var newRole = SelectedRole;
      Async.Run(() =>
      {
        var result = GlobalData.Instance.SoapClient.VAUpdateMemberRole(GlobalData.Instance.AccessParams, GlobalData.Instance.People.CompanyId.Value, Member.Id, newRole.Id);
        if (result.IsOk)
        {
          // Both the id and the object are updated, so UpdateRoleLocal resolves SelectedRole to
          // the new role.
          Member.VARoleId = newRole.Id;
          Member.VARole = newRole;
          UpdateRoleLocal();
        }
        else
        {
          // Resolves SelectedRole again from the member's unchanged role id, which puts the
          // selection back to the stored role.
          UpdateRoleLocal();
          ViewModelBase.InvokeOnUIThread(() => MessageBox.Show(result.Message));
        }

      }, "Gathering data, please wait...");
    }

    private void CancelPendingInvitation()
    {
      // Withdrawing an invitation uses the same VAFireMember call as firing. It differs from Fire
      // only in its Yes/No prompt and in refreshing the parent list on success.
      if (MessageBox.Show("Are you sure you want to cancel the invitation ?", "VA Invitation Cancel", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
      {
        Async.Run(() =>
        {
          var result = GlobalData.Instance.SoapClient.VAFireMember(GlobalData.Instance.AccessParams, GlobalData.Instance.People.CompanyId.Value, Member.Id);
          if (!result.IsOk)
            ViewModelBase.InvokeOnUIThread(() => MessageBox.Show(result.Message));
          else
            _parent.Refresh();
        }, "Gathering data, please wait...");
      }
    }

    private void Fire()
    {
      // Both outcomes are handled in one UI-thread callback. On success the view navigates back.
      if (MessageBox.Show("Are you sure you want to fire this member ?", "VA Member Firing", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
      {
        Async.Run(() =>
        {
          var result = GlobalData.Instance.SoapClient.VAFireMember(GlobalData.Instance.AccessParams, GlobalData.Instance.People.CompanyId.Value, Member.Id);
          ViewModelBase.InvokeOnUIThread(() =>
          {
            if (!result.IsOk)
              MessageBox.Show(result.Message);
            else
              Navigation.NavigateBack();
          });
        }, "Gathering data, please wait...");
      }
    }
    private void SaveAircrafts()
    {
      Async.Run(() =>
      {
        var ids = new List<Guid>();
        // Sends the full set of checked aircraft ids, which is empty when no row is checked.
        ids.AddRange(Aircrafts.Where(a => a.Authorized).Select(a => a.AircraftId));
        var result = GlobalData.Instance.SoapClient.VAUpdateMemberAircrafts(GlobalData.Instance.AccessParams, GlobalData.Instance.People.CompanyId.Value, Member.Id, ids);
        if (!result.IsOk)
          ViewModelBase.InvokeOnUIThread(() => MessageBox.Show(result.Message));
      }, "Gathering data, please wait...");
    }
    private void SaveEmployees()
    {
      Async.Run(() =>
      {
        var ids = new List<Guid>();
        // Same as SaveAircrafts, with the checked employee ids.
        ids.AddRange(Employees.Where(a => a.Authorized).Select(a => a.PeopleId));
        var result = GlobalData.Instance.SoapClient.VAUpdateMemberPeoples(GlobalData.Instance.AccessParams, GlobalData.Instance.People.CompanyId.Value, Member.Id, ids);
        if (!result.IsOk)
          ViewModelBase.InvokeOnUIThread(() => MessageBox.Show(result.Message));
      }, "Gathering data, please wait...");
    }
    private void WorkOrders()
    {
      // Passes null as the first argument and this member's person id as the second.
      Navigation.NavigateToWorkOrders(null, People.Id);
    }
    /// <summary>
    /// The Color branch returns early. The ColorStr assignment raises its own notification, which
    /// matches no branch here, so it does not recurse. Toggling a check-all flag overwrites every
    /// row's Authorized with the same value, so unchecking it clears all rows.
    /// </summary>
    protected override void OnPropertyChanged(string propertyName)
    {
      base.OnPropertyChanged(propertyName);
      if (propertyName == nameof(Color))
      {
        // WPF's Color.ToString gives "#AARRGGBB", so the color built in the constructor becomes
        // "#FFFF8800".
        ColorStr = Color.ToString();
        return;
      }

      if(propertyName == nameof(CheckAllAircrafts))
      {
        foreach(var a in Aircrafts)
          a.Authorized = CheckAllAircrafts;
      }
      else if(propertyName == nameof(CheckAllEmployees))
      {
        foreach(var e in Employees)
          e.Authorized = CheckAllEmployees;
      }
    }
  }
  /// <summary>
  /// Wraps a single VARole for binding.
  /// </summary>
  public class VMVAMemberRole : BaseViewModel
  {
    public VARole Role { get; set; }
  }
  /// <summary>
  /// Row for one company aircraft. Authorized raises a change notification so its checkbox and
  /// CheckAllAircrafts stay in sync. The other properties are filled once in Init.
  /// </summary>
  public class VMVAMemberAircraft : BaseViewModel
  {
    private bool _authorized;
    public bool Authorized { get { return _authorized; } set { _authorized = value; OnPropertyChanged("Authorized"); } }
    public Guid AircraftId { get; set; }
    public string Identifier { get; set; }
    public string Class { get; set; }
    public string Type { get; set; }
  }
  /// <summary>
  /// Row for one employee. Category holds the employee category as text, and Authorized behaves as
  /// in the aircraft row.
  /// </summary>
  public class VMVAMemberPeople : BaseViewModel
  {
    private bool _authorized;
    public bool Authorized { get { return _authorized; } set { _authorized = value; OnPropertyChanged("Authorized"); } }
    public Guid PeopleId { get; set; }
    public string Pseudo { get; set; }
    public string Category { get; set; }
  }
}
