/*
 * Runs the game board: three linked lists hold the disc indices on each pillar, and every list
 * change is mirrored by setting that disc Image's grid column and row. The Loaded handler creates
 * the images and stacks every disc on the first pillar. The touch handler turns pairs of taps into
 * a source and a target, calls move, counts steps and detects a win, which raises the disc count
 * and calls ResetWheels.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Controls;
using System.Collections.Generic;

namespace Talvovik
{
    public partial class TalvovikPage : PhoneApplicationPage
    {
        /// <summary>
        /// Disc count in play, set by the start page and raised by one after each win, up to
        /// TOTAL_TMAGE.
        /// </summary>
        public static int imageNum = 0;
        public const int TOTAL_TMAGE = 10;

        private Image[] wheel;
        private StackPanel[] wheelStack;
        /// <summary>
        /// Disc indices per pillar, bottom first and top last; a smaller index is a smaller disc.
        /// </summary>
        private LinkedList<int>[] wheelList;
        /// <summary>
        /// Odd after a source tap and even after a target tap; rejected taps are subtracted back
        /// out, so half of it counts valid moves.
        /// </summary>
        private int clickNum;

        private int lastSelect;

        /// <summary>
        /// False in LandscapeRight, where tap positions are mirrored with 2 - index.
        /// </summary>
        bool left;
        public static bool inTalvovikPage;
        /// <summary>
        /// Constructor
        /// </summary>
        public TalvovikPage()
        {
            InitializeComponent();
        }


        /// <summary>
        /// React to the meetting of conditions for TalvovikPage to start
        /// </summary>
        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Bind event for touchscreen
            Touch.FrameReported += new TouchFrameEventHandler(TalvovikPage_OnTouchFrameReported);

            clickNum = 0;
            lastSelect = 0;
            left = true;
            inTalvovikPage = true;

            wheelStack = new StackPanel[3];
            wheelList = new LinkedList<int>[3];
                        
            wheel = new Image[TOTAL_TMAGE]; // store imags
            for (int i = 0; i < TOTAL_TMAGE; i++)
            {
                Uri uri = new Uri("/resource/" + (i + 1) + ".png", UriKind.Relative);
                BitmapImage bitmap = new BitmapImage(uri);

                wheel[i] = new Image();
                wheel[i].Source = bitmap;
            }

            for (int i = 0; i < 3; i++)
            {
                wheelList[i] = new LinkedList<int>();
            }
            for (int i = imageNum-1; i >= 0; i--)
            {
                mainGrid.Children.Add(wheel[i]);
                Grid.SetColumn(wheel[i], 0);
                // With 3 discs, disc 2 lands in bottom row 11, disc 1 in row 10 and disc 0 in row
                // 9, leaving 0 last in the list as the top disc.
                Grid.SetRow(wheel[i], 12 - imageNum + i);
                wheelList[0].AddLast(i);
            }
        }


        /// <summary>
        /// Receive click event from 'Reset Button'
        /// </summary>
        private void reset_Click(object sender, RoutedEventArgs e)
        {            
            ResetWheels();
        }
                

        /// <summary>
        /// Reset groups of wheels
        /// </summary>
        private void ResetWheels()
        {                        
            for (int i = 0; i < 3; i++)
            {
                while (wheelList[i].Count != 0)
                {
                    wheelList[i].RemoveFirst();
                }
            }
            for (int i = imageNum - 1; i >= 0; i--)
            {
                Grid.SetColumn(wheel[i], 0);
                Grid.SetRow(wheel[i], 12 - imageNum + i);
                wheelList[0].AddLast(i);
            }
            step.Text = "0";
            clickNum = 0;
            lastSelect = 0;
        }


        /// <summary>
        /// Receive touch event from screen
        /// Select one and move another is only way to execute last sentence
        /// </summary>
        private void TalvovikPage_OnTouchFrameReported(object sender, TouchFrameEventArgs args)
        {
            if (!inTalvovikPage)
                return;

            TouchPoint touchPoint = args.GetPrimaryTouchPoint(null);
            if (touchPoint != null && touchPoint.Action == TouchAction.Down)
            {
                clickNum++;
                if (clickNum % 2 == 1)//choose one
                {
                    // Dividing Y by the 242-pixel column width picks the pillar: Y = 500 gives 2,
                    // and Y from 726 up gives 3, which is clamped to 2.
                    lastSelect = (int)touchPoint.Position.Y / 242;
                    if (lastSelect >= 3)
                        lastSelect = 2;
                    if (!left)
                        lastSelect = 2 - lastSelect;
                    // Undoing the tap on an empty pillar keeps the next tap a selection, so move
                    // is only called with a non-empty source.
                    if (wheelList[lastSelect].Count == 0)
                        clickNum--;
                }
                else//move
                {
                    int thisSelect = (int)touchPoint.Position.Y / 242;
                    if (thisSelect >= 3)
                        thisSelect = 2;
                    if (!left)
                        thisSelect = 2 - thisSelect;

                    if (lastSelect == thisSelect)//the same as last time
                    {
                        // Tapping the same pillar again cancels the selection.
                        clickNum -= 2;
                    }
                    else
                    {                        
                        if (move(lastSelect, thisSelect) == false)//movement goes wrong
                        {
                            clickNum -= 2;
                            MessageBox.Show("移动失败");
                        }
                        else
                        {   // if this action is valid
                            // After three valid moves clickNum is 6, shown as 3.
                            step.Text = (clickNum/2) + "";
                            if (wheelList[2].Count == imageNum)//win
                            {
                                MessageBox.Show("Well Done");
                                if (imageNum < TOTAL_TMAGE)
                                {
                                    imageNum++;
                                    // Only the new largest disc must join the grid; ResetWheels
                                    // then places every disc on the first pillar.
                                    mainGrid.Children.Add(wheel[imageNum - 1]);
                                }
                                ResetWheels();

                            }
                        }
                    }
                }
                
                
            }
        }


        /// <summary>
        /// Movement between wheels
        /// </summary>
        public bool move(int lastSelect, int thisSelect)
        {
            int value = wheelList[lastSelect].Last.Value;
            if (wheelList[thisSelect].Count != 0)
            {
                int valueLast = wheelList[thisSelect].Last.Value;
                // Putting a larger index on a smaller one is refused before either list changes.
                if (value > valueLast)//illeagl movement
                    return false;
            }            
            wheelList[lastSelect].RemoveLast();
            wheelList[thisSelect].AddLast(value);                         
            int row = wheelList[thisSelect].Count;
            Grid.SetColumn(wheel[value], thisSelect);
            // The first disc on a pillar goes to bottom row 11, the second to row 10.
            Grid.SetRow(wheel[value], 12 - row);

            return true;
        }


        /// <summary>
        /// Orientation changed
        /// </summary>
        private void PhoneApplicationPage_OrientationChanged(object sender, OrientationChangedEventArgs e)
        {
            if (e.Orientation == PageOrientation.LandscapeRight)
            {
                left = false;
            }
            else if (e.Orientation == PageOrientation.LandscapeLeft)
            {
                left = true;
            }     
        } 
    }
}
