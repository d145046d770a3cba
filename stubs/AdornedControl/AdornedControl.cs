// Stand-in for the AdornedControl library that AnimalItemsView.xaml names: a plain ContentControl
// in place of the control that shows a loading adorner over its content.
using System.Windows.Controls;

namespace AdornedControl
{
    public class AdornedControl : ContentControl
    {
    }
}
