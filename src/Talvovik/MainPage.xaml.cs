/*
 * Start page where each level link stores a disc count in the static TalvovikPage.imageNum, and the
 * link then opens the game page, which reads that count when it loads. Level n maps to n + 2
 * discs, from 3 up to 10.
 */
using Microsoft.Phone.Controls;
using System.Windows;

namespace Talvovik
{
    public partial class MainPage : PhoneApplicationPage
    {
        public MainPage()
        {
            InitializeComponent();
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Clearing this flag stops the game page's touch handler, which stays subscribed to
            // app-wide touch frames, from reacting to taps made on this page.
            TalvovikPage.inTalvovikPage = false;
        }

        private void level1_Click(object sender, RoutedEventArgs e)
        {
            TalvovikPage.imageNum = 3;
        }

        private void level2_Click(object sender, RoutedEventArgs e)
        {
            TalvovikPage.imageNum = 4;
        }

        private void level3_Click(object sender, RoutedEventArgs e)
        {
            TalvovikPage.imageNum = 5;
        }

        private void level4_Click(object sender, RoutedEventArgs e)
        {
            TalvovikPage.imageNum = 6;
        }

        private void level5_Click(object sender, RoutedEventArgs e)
        {
            TalvovikPage.imageNum = 7;
        }

        private void level6_Click(object sender, RoutedEventArgs e)
        {
            TalvovikPage.imageNum = 8;
        }

        private void level7_Click(object sender, RoutedEventArgs e)
        {
            TalvovikPage.imageNum = 9;
        }

        private void level8_Click(object sender, RoutedEventArgs e)
        {
            TalvovikPage.imageNum = 10;
        }

        private void help_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("汉诺塔游戏说明:\n游戏里有三根柱子，在一根柱子上从下往上按大小顺序摞着圆盘,玩家需要做的是把圆盘按大小顺序重新摆放在最后一根柱子上，并且，在小圆盘不能放在大圆盘上面，在三根柱子之间每次只能移动一个圆盘，若需要取消上一次选中的柱子，只需再次点击同一个柱子即可。\n\n开发团队：valmezo");
        }


    }


}
