/*
 * Code-behind for a page that only loads its XAML layout.
 */
using Xamarin.Forms;

namespace SolveTec
{
    public partial class MainPage : ContentPage
    {
       
        public MainPage()
        {
            InitializeComponent();
           
        }
    }
}
