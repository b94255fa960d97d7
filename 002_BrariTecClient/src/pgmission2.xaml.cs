/*
 * Shows one mission on its own page by reusing the multi-mission view model with a one-item list.
 * VMMission2.Load fetches the mission by id, builds a fresh VMMissions2, attaches the map if one
 * is already known, and then publishes the first mission view model on the UI thread. The map and
 * the data can arrive in either order. SetupMap stores the map and forwards it to any existing
 * VMMissions2, and Load forwards the stored map to each new VMMissions2. Every Init or Refresh
 * rebuilds VMMissions2 from scratch.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client;

public class VMMission2 : BaseViewModel
{
    private MissionVM2 _MissionVM2;
    private VMMissions2 _VMMissions2;

    private Guid _missionId;

    /// <summary>
    /// Kept so that a VMMissions2 created by a later Load can still be given the map.
    /// </summary>
    private RadMap _map;

    public MissionVM2 MissionVM2 { get => _MissionVM2; set { _MissionVM2 = value; OnPropertyChanged("MissionVM2"); } }
    public VMMissions2 VMMissions2 { get => _VMMissions2; set { _VMMissions2 = value; OnPropertyChanged("VMMissions2"); } }

    public VMMission2(Guid missionId)
    {
        _missionId = missionId;
    }

    private void Load()
    {
        var mission = SoapClient.GetMissionByID(_missionId);
        // A new instance is built on every load, so the map has to be attached again below.
        this.VMMissions2 = new VMMissions2();
        if (_map != null)
        {
            this.VMMissions2.SetupMap(_map);
        }
        this.VMMissions2.InitWithMissions(new List<Mission>() { mission });
        this.VMMissions2.Init();
        // The assignment goes through the UI thread because the view binds to MissionVM2 and Load
        // may run on another thread.
        ViewModelBase.InvokeOnUIThread(() =>
        {
            this.MissionVM2 = this.VMMissions2.Missions.First();
        });
    }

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

    public override bool CanRefresh()
    {
        return true;
    }

    public override bool ShouldAutoRefresh()
    {
        return true;
    }

    public void SetupMap(RadMap map)
    {
        this._map = map;
        // Skipped when Load has not run yet; Load attaches the stored map itself once it creates
        // VMMissions2.
        if (this.VMMissions2 != null)
        {
            this.VMMissions2.SetupMap(this._map);
        }
    }
}

/// <summary>
/// Interaction logic for PGMission2.xaml
/// </summary>
public partial class PGMission2 : PGBase
{
    public PGMission2(VMMission2 vm)
    {
        InitializeComponent();
        this.DataContext = vm;

        // Helper configures the map control before the view model receives it.
        Helper.SetupMap(this.UCMissions2Map.map);
        vm.SetupMap(this.UCMissions2Map.map);
    }
}
