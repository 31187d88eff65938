/*
 * Runs a loop that moves a button toward the mouse horizontally, drops it under gravity onto a
 * floor and keeps it inside the window. The fields hold shared state: a tick counter, the button's
 * x, y and control name, the mouse position and the vertical speed. Every pass reads the mouse and
 * shows the counter, and only every sixtieth pass applies one physics step.
 */
using System.IO;

internal sealed class _SmallBasicProgram
{
    static Microsoft.SmallBasic.Library.Primitive ticker;
    static Microsoft.SmallBasic.Library.Primitive tick;
    static Microsoft.SmallBasic.Library.Primitive movieclip;
    static Microsoft.SmallBasic.Library.Primitive mousex;
    static Microsoft.SmallBasic.Library.Primitive mousey;
    static Microsoft.SmallBasic.Library.Primitive yspeed;
    static Microsoft.SmallBasic.Library.Primitive gravity;
    static Microsoft.SmallBasic.Library.Primitive map;
    
    internal static void _Main()
    {
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        ticker = 0;
        tick = 60;
        Microsoft.SmallBasic.Library.GraphicsWindow.Width = 1024;
        Microsoft.SmallBasic.Library.GraphicsWindow.Height = 768;
        // Slots 0 and 1 are the button's x and y, and slot 2 holds the control name from
        // AddButton, which Controls.Move uses later.
        movieclip[0] = 240;
        movieclip[1] = 400;
        movieclip[2] = Microsoft.SmallBasic.Library.Controls.AddButton("▲", movieclip[0], movieclip[1]);
        mousex = Microsoft.SmallBasic.Library.Mouse.MouseX - Microsoft.SmallBasic.Library.GraphicsWindow.Left;
        mousey = Microsoft.SmallBasic.Library.Mouse.MouseY - Microsoft.SmallBasic.Library.GraphicsWindow.Top;
        yspeed = 0;
        gravity = 0.2;
        map = Microsoft.SmallBasic.Library.File.GetFiles("C:\\Users\\sampleuser\\Desktop\\컴로 2-1");
        Microsoft.SmallBasic.Library.TextWindow.WriteLine(map[0][2]);
        // Resetting ticker to 0 after each physics step keeps this condition true, so the loop
        // keeps repeating.
        while (ticker < tick)
        {
            ticker = ticker + 1;
            mousex = Microsoft.SmallBasic.Library.Mouse.MouseX - Microsoft.SmallBasic.Library.GraphicsWindow.Left;
            mousey = Microsoft.SmallBasic.Library.Mouse.MouseY - Microsoft.SmallBasic.Library.GraphicsWindow.Top;
            Microsoft.SmallBasic.Library.TextWindow.Clear();
            Microsoft.SmallBasic.Library.TextWindow.WriteLine(ticker);
            if (ticker == tick)
            {
                // Speed grows by 0.2 per step and is capped at 5, which it reaches after 25 steps
                // from rest.
                yspeed = yspeed + gravity;
                if (yspeed > 5)
                {
                    yspeed = 5;
                }
                // Closes a fifth of the gap to mousex minus 20 on each step: with x 240 and mousex
                // 500, x becomes 240 + 240/5 = 288.
                movieclip[0] = movieclip[0] + ((mousex - 20 - movieclip[0]) / 5);
                movieclip[1] = movieclip[1] + yspeed;
                // The clamping loops below run after the move, so their correction shows only at
                // the next step.
                Microsoft.SmallBasic.Library.Controls.Move(movieclip[2], movieclip[0], movieclip[1]);
                // Steps back by 0.2 until y is at most 700, and stops the fall.
                while (movieclip[1] > 700)
                {
                    movieclip[1] = movieclip[1] - 0.2;
                    yspeed = 0;
                }
                while (movieclip[0] < 0)
                {
                    movieclip[0] = movieclip[0] + 0.1;
                }
                while (movieclip[1] < 0)
                {
                    movieclip[1] = movieclip[1] + 0.1;
                }
                while (movieclip[0] > Microsoft.SmallBasic.Library.GraphicsWindow.Width)
                {
                    movieclip[0] = movieclip[0] - 0.1;
                }
                while (movieclip[1] > Microsoft.SmallBasic.Library.GraphicsWindow.Height)
                {
                    movieclip[1] = movieclip[1] - 0.1;
                }
                ticker = 0;
            }
        }
        Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }
}
