/*
 * View models for editing the roles of the current VA. VMVAManageRoles fetches the roles from the
 * SOAP service, wraps each non-hidden one in a VMVARole and keeps the selection by role id across
 * reloads. Each VMVARole copies a VARole into bindable properties, converting its color and pay
 * percent. GetRole writes the edits back for saving. Adding, saving and deleting a role each call
 * the service inside Async.Run, show any error message on the UI thread and reload through the
 * parent's Load on success. The Founder role cannot be deleted and its permission cannot be
 * changed.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMVAManageRoles : BaseViewModel
    {
        #region properties
        VMVARole _selectedRole;
        public VMVARole SelectedRole
        {
            get { return _selectedRole; }
            set
            {
                // Raises the change notification even when the same value is assigned again.
                _selectedRole = value;
                OnPropertyChanged("SelectedRole");
            }
        }

        public ObservableRangeCollection<VMVARole> Roles { get; set; }
        #endregion

        #region Commands
        public BaseCommand AddRoleCommand { get; set; }
        #endregion

        #region ctor
        public VMVAManageRoles()
        {
            Roles = new ObservableRangeCollection<VMVARole>();
            AddRoleCommand = new BaseCommand(AddRole);
        }
        #endregion

        #region Commands implementation

        /// <summary>
        /// Creates the role on the server straight away with the name "New Role", 0 pay and Pilot
        /// permission. It is then edited like any other role. CompanyId.Value throws if the person
        /// has no company id.
        /// </summary>
        void AddRole()
        {
            Async.Run(() =>
            {
                var newRole = new VARole
                {
                    Name = "New Role",
                    PayPercent = 0,
                    Permission = VAMemberPermission.Pilot,
                    VAId = GlobalData.Instance.CurrentVA.Id
                };

                var result = GlobalData.Instance.SoapClient.CreateVARole(GlobalData.Instance.AccessParams, GlobalData.Instance.People.CompanyId.Value, newRole);
                if (!result.IsOk)
                {
                    ViewModelBase.InvokeOnUIThread(() => System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, result.Message));
                    return;
                }

                // Set before Load so that Load reads this role's id and selects the new role once
                // the list is rebuilt.
                SelectedRole = new VMVARole(result.Content, this);

                Load();
            }, "Gathering data, please wait...");
        } 
        #endregion

        #region command overrides
        public override void Init()
        {
            base.Init();
            Load();
        }

        public override void Refresh()
        {
            base.Refresh();
            Load();
        }

        /// <summary>
        /// The service call runs on the calling thread, inside Async.Run when reached from a
        /// command. Only the collection swap is moved to the UI thread.
        /// </summary>
        public void Load()
        {
            var roles = GlobalData.Instance.SoapClient.GetVARoles(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentVA.Id).Content.ToList();
            // Hidden roles are left out, so they never appear and can't be selected, saved or
            // deleted here.
            var vmroles = roles.Where(r => !r.IsHidden).Select(r => new VMVARole(r, this)).ToList();


            ViewModelBase.InvokeOnUIThread(() =>
            {
                // The previous selection is captured as an id because every wrapper is replaced.
                // For example, if role 7 was selected and still exists, its new wrapper is
                // selected. If it was deleted, the first role is selected instead. An empty list
                // leaves the selection null.
                var selectedRoleId = SelectedRole?.Role?.Id;

                Roles.Clear();
                Roles.AddRange(vmroles);

                SelectedRole = Roles.FirstOrDefault(r => r.Role.Id == selectedRoleId);
                if (SelectedRole == null)
                    SelectedRole = Roles.FirstOrDefault();
            });
        }

        public override bool CanRefresh()
        {
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Editable wrapper around one VARole. Role keeps the service object that Save sends back.
    /// </summary>
    public class VMVARole : BaseViewModel
    {
        #region properties

        string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        bool _isDefaultRole;
        public bool IsDefaultRole
        {
            get { return _isDefaultRole; }
            set
            {
                _isDefaultRole = value;
                OnPropertyChanged("IsDefaultRole");
            }
        }

        VMVAPermission _permission;
        public VMVAPermission Permission
        {
            get { return _permission; }
            set
            {
                _permission = value;
                OnPropertyChanged("Permission");
            }
        }

        System.Windows.Media.Color _color;
        public System.Windows.Media.Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                OnPropertyChanged("Color");
            }
        }

        string _colorStr;
        public string ColorStr
        {
            get { return _colorStr; }
            set
            {
                _colorStr = value;
                OnPropertyChanged("ColorStr");
            }
        }

        int _payPercent;
        public int PayPercent
        {
            get { return _payPercent; }
            set
            {
                _payPercent = value;
                OnPropertyChanged("PayPercent");
            }
        }

        bool _restrictLoadingNonVAJobsIntoVAAircraft;
        public bool RestrictLoadingNonVAJobsIntoVAAircraft
        {
            get { return _restrictLoadingNonVAJobsIntoVAAircraft; }
            set
            {
                _restrictLoadingNonVAJobsIntoVAAircraft = value;
                OnPropertyChanged("RestrictLoadingNonVAJobsIntoVAAircraft");
            }
        }

        bool _restrictLoadingVAJobsIntoNonVAAircraft;
        public bool RestrictLoadingVAJobsIntoNonVAAircraft
        {
            get { return _restrictLoadingVAJobsIntoNonVAAircraft; }
            set
            {
                _restrictLoadingVAJobsIntoNonVAAircraft = value;
                OnPropertyChanged("RestrictLoadingVAJobsIntoNonVAAircraft");
            }
        }

        decimal _payWeekly;
        public decimal PayWeekly
        {
            get { return _payWeekly; }
            set
            {
                _payWeekly = value;
                OnPropertyChanged("PayWeekly");
            }
        }

        decimal _payPerFlightHour;
        public decimal PayPerFlightHour
        {
            get { return _payPerFlightHour; }
            set
            {
                _payPerFlightHour = value;
                OnPropertyChanged("PayPerFlightHour");
            }
        }

        public bool CanDelete { get; set; }
        public bool EnableDefaultRole { get; set; }
        public bool CanChangePermission { get; set; }
        #endregion

        #region Commands
        public BaseCommand SaveCommand { get; set; }
        public BaseCommand DeleteCommand { get; set; }
        #endregion

        #region command-bound properties
        public System.Collections.Generic.List<VMVAPermission> Permissions { get; set; }
        public VARole Role { get; set; }
        #endregion

        #region ctor

        VMVAManageRoles _parent;
        public VMVARole(VARole role, VMVAManageRoles parent)
        {
            _parent = parent;

            Role = role;
            // A Founder role can't be deleted or have its permission changed. The default-role
            // switch is disabled when the role is already the default or is Founder.
            CanDelete = role.Permission != VAMemberPermission.Founder;
            CanChangePermission = role.Permission != VAMemberPermission.Founder;
            EnableDefaultRole = !role.IsDefaultNewRole && role.Permission != VAMemberPermission.Founder;

            Permissions = new System.Collections.Generic.List<VMVAPermission>();

            // Founder is offered only to a role that already has it, so no other role can be
            // raised to Founder from this list. The same choice also lets the First call below
            // find a match for a Founder role.
            if (role.Permission == VAMemberPermission.Founder)
                Permissions.Add(new VMVAPermission(VAMemberPermission.Founder, "Founder"));
            Permissions.Add(new VMVAPermission(VAMemberPermission.Manager, "Manager"));
            Permissions.Add(new VMVAPermission(VAMemberPermission.Dispatcher, "Dispatcher"));
            Permissions.Add(new VMVAPermission(VAMemberPermission.Pilot, "Pilot"));

            Name = role.Name;
            RestrictLoadingNonVAJobsIntoVAAircraft = role.RestrictLoadingNonVAJobsIntoVAAircraft;
            RestrictLoadingVAJobsIntoNonVAAircraft = role.RestrictLoadingVAJobsIntoNonVAAircraft;
            IsDefaultRole = role.IsDefaultNewRole;
            Permission = Permissions.First(p => p.Permission == role.Permission);
            PayWeekly = role.PayWeekly;
            PayPerFlightHour = role.PayPerFlightHour;

            // FromHtml parses the stored color text. Alpha is forced to 0xff, so any transparency
            // is dropped. Assigning Color triggers the override below, which fills ColorStr.
            var c = System.Drawing.ColorTranslator.FromHtml(role.Color);
            Color = System.Windows.Media.Color.FromArgb(0xff, c.R, c.G, c.B);
            // The service stores a fraction and the view shows a whole percent. Math.Round rounds
            // halves to even, so 0.125 becomes 12.5 and then 12.
            PayPercent = (int)Math.Round(role.PayPercent * 100);

            SaveCommand = new BaseCommand(Save);
            DeleteCommand = new BaseCommand(Delete);
        }

        void Delete()
        {
            // Asks on the calling thread before any background work starts; choosing No does
            // nothing.
            if (System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, "Are you sure you want to delete this role ?", "Delete role", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
            {
                Async.Run(() =>
                {
                    var result = GlobalData.Instance.SoapClient.DeleteVARole(GlobalData.Instance.AccessParams, GlobalData.Instance.People.CompanyId.Value, Role.Id);
                    if (!result.IsOk)
                    {
                        ViewModelBase.InvokeOnUIThread(() => System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, result.Message));
                        return;
                    }

                    _parent.Load();
                }, "Gathering data, please wait...");
            }
        }

        void Save()
        {
            Async.Run(() =>
            {
                // GetRole runs inside the background lambda and writes the edits into the same
                // Role object before it is sent.
                var result = GlobalData.Instance.SoapClient.UpdateVARole(GlobalData.Instance.AccessParams, GlobalData.Instance.People.CompanyId.Value, GetRole());
                if (!result.IsOk)
                {
                    ViewModelBase.InvokeOnUIThread(() => System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, result.Message));
                    return;
                }

                // On success, the parent rebuilds every wrapper, so this instance is replaced in
                // the list.
                _parent.Load();
            }, "Gathering data, please wait...");
        } 
        #endregion

        /// <summary>
        /// Keeps ColorStr in step with Color. Setting ColorStr comes back here with "ColorStr",
        /// which stops the chain.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "Color")
            {
                // Color.ToString gives the #AARRGGBB form, for example #FFFF3366, and that string
                // is saved as the role color.
                ColorStr = Color.ToString();
            }
        }

        VARole GetRole()
        {
            Role.Color = ColorStr;
            Role.IsDefaultNewRole = IsDefaultRole;
            Role.Name = Name;
            // Reverses the constructor's scaling, so 26 is sent as 0.26. The cast to double avoids
            // integer division, which would give 0.
            Role.PayPercent = (double)PayPercent / 100;
            Role.Permission = Permission.Permission;
            Role.RestrictLoadingNonVAJobsIntoVAAircraft = RestrictLoadingNonVAJobsIntoVAAircraft;
            Role.RestrictLoadingVAJobsIntoNonVAAircraft = RestrictLoadingVAJobsIntoNonVAAircraft;
            Role.PayPerFlightHour = PayPerFlightHour;
            Role.PayWeekly = PayWeekly;
            return Role;
        }
    }

    /// <summary>
    /// Pairs a permission value with its display name for the permission list. The role constructor
    /// matches its Permission value to choose the current entry.
    /// </summary>
    public class VMVAPermission : BaseViewModel
    {
        public string Name { get; set; }
        public VAMemberPermission Permission { get; set; }

        public VMVAPermission(VAMemberPermission p, string name)
        {
            Name = name;
            Permission = p;
        }
    }
}
