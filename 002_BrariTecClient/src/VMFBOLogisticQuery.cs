/*
 * Edits one logistic query of an FBO. The constructor builds a name-sorted list of the other FBOs
 * and four seat choices, then Init copies the saved query, or defaults if it is null, into
 * bindable properties. Every setter raises OnPropertyChanged, and the override there keeps the
 * PAX, cargo and airport-size bounds consistent, derives MinMaxRange and refreshes the visibility
 * flags. DirectionIndex encodes the destination: 0 is the selected-FBO list, 1 is selected FBOs
 * with a range and no list, and 2 to 9 are any-airport headings in 45-degree steps.
 * GetLogisticQuery turns the current state back into a new FBOLogisticQuery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariTec.Api;

namespace BrariTec.Client;

public class VMFBOLogisticQuery : BaseViewModel
{
    public double MinRange
    {
        get => _minRange;
        set
        {
            _minRange = value;
            OnPropertyChanged("MinRange");
        }
    }

    public double MaxRange
    {
        get => _maxRange;
        set
        {
            _maxRange = value;
            OnPropertyChanged("MaxRange");
        }
    }
    /// <summary>
    /// Kept at MinRange + 40 whenever MinRange changes, so MinRange 10 gives 50; nothing else here
    /// sets it.
    /// </summary>
    public double MinMaxRange
    {
        get => _minMaxRange;
        set
        {
            _minMaxRange = value;
            OnPropertyChanged("MinMaxRange");
        }
    }


    public double MinCargoWeight
    {
        get => _minCargoWeight;
        set
        {
            _minCargoWeight = value;
            OnPropertyChanged("MinCargoWeight");
        }
    }

    public double MaxCargoWeight
    {
        get => _maxCargoWeight;
        set
        {
            _maxCargoWeight = value;
            OnPropertyChanged("MaxCargoWeight");
        }
    }

    public double MinPAX
    {
        get => _minPAX;
        set
        {
            _minPAX = value;
            OnPropertyChanged("MinPAX");
        }
    }

    public double MaxPAX
    {
        get => _maxPAX;
        set
        {
            _maxPAX = value;
            OnPropertyChanged("MaxPAX");
        }
    }

    public int MinAirportSize
    {
        get => _minAirportSize;
        set
        {
            _minAirportSize = value;
            OnPropertyChanged("MinAirportSize");
        }
    }

    public int MaxAirportSize
    {
        get => _maxAirportSize;
        set
        {
            _maxAirportSize = value;
            OnPropertyChanged("MaxAirportSize");
        }
    }

    public int DirectionIndex
    {
        get => _directionIndex;
        set
        {
            _directionIndex = value;
            OnPropertyChanged("DirectionIndex");
        }
    }

    public string OrderColor
    {
        get => _orderColor;
        set
        {
            _orderColor = value;
            OnPropertyChanged("OrderColor");
        }
    }

    public bool CanGenerateMissions
    {
        get => _canGenerateMissions;
        set
        {
            _canGenerateMissions = value;
            OnPropertyChanged("CanGenerateMissions");
        }
    }

    public bool CanSeeMissions
    {
        get => _canSeeMissions;
        set
        {
            _canSeeMissions = value;
            OnPropertyChanged("CanSeeMissions");
        }
    }

    public string Status
    {
        get => _status;
        set
        {
            _status = value;
            OnPropertyChanged("Status");
        }
    }

    public bool ShowSelectFBOs
    {
        get => _showSpecificFBO;
        set
        {
            _showSpecificFBO = value;
            OnPropertyChanged("ShowSelectFBOs");
        }
    }

    public bool ShowRange
    {
        get => _showRange;
        set
        {
            _showRange = value;
            OnPropertyChanged("ShowRange");
        }
    }

    public bool ShowNoFBOMessage
    {
        get => _showNoFBOMessage;
        set
        {
            _showNoFBOMessage = value;
            OnPropertyChanged("ShowNoFBOMessage");
        }
    }



    public bool ExcludeMilitaryAirports
    {
        get => _excludeMilitaryAirports;
        set
        {
            _excludeMilitaryAirports = value;
            OnPropertyChanged("ExcludeMilitaryAirports");
        }
    }

    public VMPAXSeatConf SelectedPreferredSeat
    {
        get => _selectedPreferredSeat;
        set
        {
            _selectedPreferredSeat = value;
            OnPropertyChanged("SelectedPreferredSeat");
        }
    }

    public bool ShowSelectFBOsPanel
    {
        get => _showSelectFBOsPanel;
        set
        {
            _showSelectFBOsPanel = value;
            OnPropertyChanged("ShowSelectFBOsPanel");
        }
    }

    public bool AddReturnLeg
    {
        get => _addReturnLeg;
        set
        {
            _addReturnLeg = value;
            OnPropertyChanged("AddReturnLeg");
        }
    }
    
    public string Name { get; set; }
    public ObservableRangeCollection<VMPAXSeatConf> PreferredSeats { get; set; }
    public ObservableRangeCollection<VMFBOSelectable> FBOs { get; set; }

    public BaseCommand SelectAllFBOsCommand { get; set; }

    public BaseCommand UnselectAllFBOsCommand { get; set; }

    public BaseCommand NavigateToDetailCommand { get; set; }

    public Api.FBOLogisticQuery Query { get; set; }

    private double _minRange;
    private double _maxRange;
    private double _minMaxRange;
    private double _minCargoWeight;
    private double _maxCargoWeight;
    private double _minPAX;
    private double _maxPAX;
    private int _minAirportSize;
    private int _maxAirportSize;
    private int _directionIndex;
    private string _orderColor;
    private bool _canGenerateMissions;
    private bool _canSeeMissions;
    private string _status;
    private bool _showSpecificFBO;
    private bool _showRange;
    private bool _showNoFBOMessage;
    private bool _excludeMilitaryAirports;
    private VMPAXSeatConf _selectedPreferredSeat;

    private bool _showSelectFBOsPanel;
    
    private bool _addReturnLeg;
    
    /// <summary>
    /// The owning FBO: it is left out of FBOs, written as FBOId by GetLogisticQuery and used for
    /// navigation.
    /// </summary>
    private Guid _fboId;
    private int _order;
    /// <summary>
    /// Set only around the inner assignments of the PAX and cargo rules, so those assignments still
    /// notify listeners but skip the adjustment rules.
    /// </summary>
    private bool _skipPropChanged = false;
    
    public bool Enabled { get; set; }

    public VMFBOLogisticQuery(Guid fboId, int order, Api.FBOLogisticQuery query, bool enabled, List<FBO> fbos)
    {
        Query = query;
        _fboId = fboId;
        _order = order;
        // Order is zero-based, so order 0 is named Q1.
        Name = string.Format("Q{0}", _order + 1);
        SelectAllFBOsCommand = new BaseCommand(SelectAllFBOs);
        UnselectAllFBOsCommand = new BaseCommand(UnselectAllFBOs);
        NavigateToDetailCommand = new BaseCommand(NavigateToDetail);
        FBOs = new ObservableRangeCollection<VMFBOSelectable>();
        // The owning FBO is left out of the choices by id, and the rest are sorted by name.
        FBOs.AddRange(fbos.Where(f => f.Id != fboId).OrderBy(f => f.Name).Select(f => new VMFBOSelectable(this, f)));

        PreferredSeats = new ObservableRangeCollection<VMPAXSeatConf>();
        // The null entry stands for no preference and is shown as None.
        PreferredSeats.Add(new VMPAXSeatConf(null));
        PreferredSeats.Add(new VMPAXSeatConf(PAXSeatConf.First));
        PreferredSeats.Add(new VMPAXSeatConf(PAXSeatConf.Business));
        PreferredSeats.Add(new VMPAXSeatConf(PAXSeatConf.Eco));

        // A null query gives a null value and so picks the None entry; First throws if the stored
        // preference matches none of the four entries.
        SelectedPreferredSeat = PreferredSeats.First(s => s.Value == query?.PreferredPAXSeats);
        
        if (query != null && query.SelectedFBOs != null)
        {
            foreach (var fbo in FBOs)
            {
                // SelectedFBOs is a semicolon-joined id string, and this tests whether the id text
                // occurs in it; each assignment also makes the item call UpdateBools.
                fbo.IsSelected = query.SelectedFBOs.Contains(fbo.FBO.Id.ToString());
            }
        }
   
        // Orders outside 0 to 9 get the default colour string.
        OrderColor = GetOrderColor(order);
        Enabled = enabled;

        // Init runs after FBOs is filled because its DirectionIndex assignment calls UpdateBools,
        // which reads FBOs.Count.
        Init(query);
    }

    private void NavigateToDetail()
    {
        // Reads Query.Id, so this command needs a view model built with a non-null query.
        Navigation.NavigateToManageFBO(_fboId, queryId: Query.Id);
    }

    private void SelectAllFBOs()
    {
        foreach (var fbo in FBOs)
        {
            fbo.IsSelected = true;
        }
    }

    private void UnselectAllFBOs()
    {
        foreach (var fbo in FBOs)
        {
            fbo.IsSelected = false;
        }
    }
    
    /// <summary>
    /// Values go through the setters, so the rules in OnPropertyChanged run as each value lands and
    /// can change loaded values.
    /// </summary>
    private void Init(Api.FBOLogisticQuery? query)
    {
        if (query == null)
        {
            // MinRange and MaxRange are not set in this branch, so they stay 0, and MinMaxRange is
            // never derived.
            MinCargoWeight = 0;
            MaxCargoWeight = 0;
            MinPAX = 0;
            MaxPAX = 0;
            MinAirportSize = 0;
            MaxAirportSize = 5;
            DirectionIndex = 0;
            AddReturnLeg = false;
            Status = "";
            CanGenerateMissions = true;
            CanSeeMissions = false;
        }
        else
        {
            AddReturnLeg = query.AddReturnLeg;
            
            // MinRange is floored at 10, so a stored 0 loads as 10, and setting it derives
            // MinMaxRange 50.
            MinRange = Math.Max(10, query.MinRange);
            MaxRange = query.MaxRange;
            // Each maximum is set before its minimum, so the minimum's rule can only widen the
            // maximum: stored cargo 900 to 1000 loads Max 1000, then Min 900 raises Max to
            // (int)(900*1.2) = 1080.
            MaxCargoWeight = query.MaxCargoWeight;
            MinCargoWeight = query.MinCargoWeight;
            MaxPAX = query.MaxPAX;
            MinPAX = query.MinPAX;
            // Min is set before Max, so a stored Min 3, Max 2 first raises Max from 0 to 3, then
            // setting Max 2 lowers Min to 2.
            MinAirportSize = query.MinAirportSize;
            MaxAirportSize = query.MaxAirportSize;
            ExcludeMilitaryAirports = query.ExcludeMilitaryAirports;

            if (query.Type == FBOLogisticQueryType.AnyAirport)
            {
                // Any-airport queries map their heading to index 2-9; other types get index 1 for
                // an empty selection string and 0 otherwise.
                DirectionIndex = GetIndexFromHeading(query.Heading);
            }
            else
            {
                DirectionIndex = String.IsNullOrEmpty(query.SelectedFBOs) ? 1 : 0;

            }
            
            Status = query.Status;
            CanGenerateMissions = query.CanGenerateMissions;
            // Missions can be viewed only once at least one has been generated.
            CanSeeMissions = query.GeneratedMissionsCount > 0;
        }
    }

    public FBOLogisticQuery GetLogisticQuery()
    {
        // Inverted bounds are fixed by raising the maximum, which then runs the Max rule: Min 10,
        // Max 5 sets MaxPAX 10 and then MinPAX (int)(10/1.2) = 8.
        if (MinPAX > MaxPAX)
        {
            MaxPAX = MinPAX;
        }

        // Cargo goes the same way: Min 1000, Max 500 becomes Max 1000 and Min 833, and the Min
        // rule then gets (int)(833*1.2) = 999, below 1000, so it stops.
        if (MinCargoWeight > MaxCargoWeight)
        {
            MaxCargoWeight = MinCargoWeight;
        }

        List<string> selectedFBOs = FBOs.Where(f => f.IsSelected).Select(f => f.FBO.Id.ToString()).ToList();
        string? selectedFBOStr = null;
        // The id list is kept only for index 0; index 1 sends null, and Type is ToSelectedFBOs for
        // both.
        if (DirectionIndex == 0)
        {
            selectedFBOStr = String.Join(";", selectedFBOs);
        }
        
        // A new object built only from the fields listed; Id and Status of Query are not copied.
        return new FBOLogisticQuery()
        {
            FBOId = _fboId, Heading = GetHeadingFromIndex(DirectionIndex), MaxCargoWeight = MaxCargoWeight,
            MaxPAX = MaxPAX, MinAirportSize = MinAirportSize, MaxAirportSize = MaxAirportSize, MinCargoWeight = MinCargoWeight,
            MinPAX = MinPAX, MinRange = MinRange, MaxRange = MaxRange,
            Order = _order, Type = DirectionIndex <= 1 ? FBOLogisticQueryType.ToSelectedFBOs : FBOLogisticQueryType.AnyAirport,
            SelectedFBOs = selectedFBOStr, AddReturnLeg = AddReturnLeg, PreferredPAXSeats = SelectedPreferredSeat?.Value, ExcludeMilitaryAirports = ExcludeMilitaryAirports
        };
    }

    protected override void OnPropertyChanged(string? propertyName)
    {
        // Listeners are notified before any adjustment, so bindings see the raw value first and
        // then the corrected partner value.
        base.OnPropertyChanged(propertyName);
        
        // This flag stops the PAX and cargo pairs from adjusting each other in a loop. The
        // airport-size pair does not set it, and it stops only because its conditions become
        // false.
        if (_skipPropChanged) return;

        if (propertyName == "MinRange")
        {
            MinMaxRange = MinRange + 40;
        }

        if (propertyName == "DirectionIndex")
        {
            UpdateBools();
        }
        
        // MaxPAX is kept at least Math.Round(MinPAX * 1.2), so MinPAX 10 raises a MaxPAX below 12
        // to 12.
        if (propertyName == "MinPAX")
        {
            var maxPAX = Math.Round(MinPAX * 1.2);
            if (MaxPAX < maxPAX)
            {
                _skipPropChanged = true;
                MaxPAX = maxPAX;
                _skipPropChanged = false;
            }
        }

        if (propertyName == "MaxPAX")
        {
            // The cast truncates: MaxPAX 25 gives 25/1.2 = 20.83, so a MinPAX above 20 drops to
            // 20.
            var minPAX = (int)(MaxPAX / 1.2);
            if (MinPAX > minPAX)
            {
                _skipPropChanged = true;
                MinPAX = minPAX;
                _skipPropChanged = false;
            }
        }
        
        if (propertyName == "MinCargoWeight")
        {
            // Unlike MinPAX, the cargo bound is truncated, not rounded: MinCargoWeight 833 gives
            // (int)999.6 = 999.
            var maxValue = (int)(MinCargoWeight * 1.2);
            
            if (MaxCargoWeight < maxValue)
            {
                _skipPropChanged = true;
                MaxCargoWeight = maxValue;
                _skipPropChanged = false;
            }
        }

        if (propertyName == "MaxCargoWeight")
        {
            var minValue = (int)(MaxCargoWeight / 1.2);

            if (MinCargoWeight > minValue)
            {
                // This assignment leaves the skip flag unset, so the MinCargoWeight rule runs next
                // and may raise MaxCargoWeight again.
                MinCargoWeight = minValue;
            }
        }

        // Both airport-size rules keep Min at most Max by moving the other bound to the changed
        // value, so MaxAirportSize 2 with Min 4 sets Min to 2.
        if (propertyName == "MaxAirportSize" && MinAirportSize > MaxAirportSize)
        {
            MinAirportSize = MaxAirportSize;
        }
        
        if (propertyName == "MinAirportSize" && MaxAirportSize < MinAirportSize)
        {
            MaxAirportSize = MinAirportSize;
        }
    }

    /// <summary>
    /// Runs on every DirectionIndex change and on each IsSelected change from VMFBOSelectable.
    /// </summary>
    public void UpdateBools()
    {
        if (DirectionIndex == 0)
        {
            ShowSelectFBOs = true;
            // The message depends only on whether any other FBO exists, not on what is selected.
            ShowNoFBOMessage = FBOs.Count == 0;
            ShowRange = false;
        }
        else if(DirectionIndex == 1)
        {
            ShowSelectFBOs = false;
            ShowNoFBOMessage = FBOs.Count == 0;
            ShowRange = true;
        }
        else
        {
            // Every index other than 0 or 1, including the headings 2-9, takes this branch.
            ShowSelectFBOs = false;
            ShowRange = true;
            ShowNoFBOMessage = false;
        }
    }


    /// <summary>
    /// Splits the compass into 45-degree sectors centred on 0, 45, ... 315 and returns 2 plus the
    /// sector number, so 100 falls in 67-112 and gives 4, and 350 or 10 gives 2.
    /// </summary>
    private int GetIndexFromHeading(double heading)
    {
        int index = 1;
        if (heading >= 337 || heading < 22)
        {
            index = 2;
        }
        else if (heading >= 292)
        {
            index = 9;
        }
        else if(heading >= 247)
        {
            index = 8;
        }
        else if (heading >= 202)
        {
            index = 7;
        }
        else if (heading >= 157)
        {
            index = 6;
        }
        else if (heading >= 112)
        {
            index = 5;
        }
        else if (heading >= 67)
        {
            index = 4;
        }
        else
        {
            index = 3;
        }

        return index;
    }

    private double GetHeadingFromIndex(int index)
    {
        if (index == 0 || index == 1) return 0;
        // Reverses GetIndexFromHeading to sector centres, so index 4 gives 90; indices below 0 or
        // above 9 fall outside the array and throw.
        return new double[] { 0, 45, 90, 135, 180, 225, 270, 315 }[index - 2];
    }

    public static string GetOrderColor(int order)
    {
        // Orders 0-9 map to fixed colour strings, and any other order falls to the default.
        switch (order)
        {
            case 0:
                return "#b72367";
            case 1:
                return "#d53e4f";
            case 2:
                return "#f46d43";
            case 3:
                return "#fdae61";
            case 4:
                return "#fee08b";
            case 5:
                return "#e6f598";
            case 6:
                return "#abdda4";
            case 7:
                return "#66c2a5";
            case 8:
                return "#3288bd";
            case 9:
                return "#6659c6";
            default:
                return "#000000";
        }
    }
}
