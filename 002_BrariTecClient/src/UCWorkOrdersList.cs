/*
 * User control that lists work orders for one aircraft. The list, the aircraft and a navigation
 * command are dependency properties, so a parent view can bind them. The constructor creates the
 * command itself, and running it opens the work orders view filtered by the bound aircraft.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BrariTec.Api;
using Telerik.Windows.Controls.Primitives;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaktionslogik für UCWorkOrdersList.xaml
    /// </summary>
    public partial class UCWorkOrdersList : UserControl
    {
        /// <summary>
        /// Registered without metadata, so the value stays null until a parent binds or assigns a
        /// list.
        /// </summary>
        public static readonly DependencyProperty WorkOrdersProperty =
            DependencyProperty.Register(nameof(WorkOrders), typeof(IEnumerable<VMWorkOrder>), typeof(UCWorkOrdersList));
        public IEnumerable<VMWorkOrder> WorkOrders
        {
            get { return (IEnumerable<VMWorkOrder>)GetValue(WorkOrdersProperty); }
            set { SetValue(WorkOrdersProperty, value); }
        }

        public static readonly DependencyProperty AircraftProperty = DependencyProperty.Register(nameof(Aircraft), typeof(Aircraft), typeof(UCWorkOrdersList));
        public Aircraft Aircraft { get { return (Aircraft)GetValue(AircraftProperty); } set { SetValue(AircraftProperty, value); } }

        public static readonly DependencyProperty GoToWorkOrdersCommandProperty =
            DependencyProperty.Register(nameof(GoToWorkOrdersCommand), typeof(BaseCommand), typeof(UCWorkOrdersList));
        public BaseCommand GoToWorkOrdersCommand { get { return (BaseCommand)GetValue(GoToWorkOrdersCommandProperty); } set { SetValue(GoToWorkOrdersCommandProperty, value); } }

        public UCWorkOrdersList()
        {
            InitializeComponent();
            // Assigned as a local value at construction, so the command exists even when no parent
            // supplies one.
            this.GoToWorkOrdersCommand = new BaseCommand(() => CMDGoToWorkOrders());
        }

        private void CMDGoToWorkOrders()
        {
            // With no Aircraft bound, the id passes as null rather than throwing; the second
            // argument is always null here.
            Navigation.NavigateToWorkOrders(Aircraft?.Id, null);
        }
    }
}
