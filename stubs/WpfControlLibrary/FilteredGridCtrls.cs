// Stand-in for the program's grid library (WpfControlLibrary) that AnimalItemsView.xaml names:
// plain DataGrids in place of its filtered grid controls, of which the module only places three.
using System.Windows.Controls;

namespace WpfControlLibrary.FilteredGridCtrls
{
    public class ParentAnimalCtrl : DataGrid
    {
    }

    public class ChildSampleCtrl : DataGrid
    {
    }

    public class ChildTestCtrl : DataGrid
    {
    }
}
