/*
 * Tests run the program once on a background thread, which the static constructor starts after it
 * creates a folder holding one file, captures console output and seeds the window left and pointer
 * x. Each test then polls shared stub state, the captured lines and the button in
 * Controls.Buttons, through WaitFor. So all tests watch one running program and share its mouse
 * setting.
 */
using System.Collections.Concurrent;
using System.Globalization;
using Microsoft.SmallBasic.Library;
using Xunit;

public class ProgramTests
{
    static readonly Lines Output = new();

    static ProgramTests()
    {
        string folder = @"C:\Users\sampleuser\Desktop\컴로 2-1";
        Directory.CreateDirectory(folder);
        System.IO.File.WriteAllText(folder + "/first.txt", "");
        Console.SetOut(Output);
        GraphicsWindow.Left = 100;
        Mouse.MouseX = 620;
        new Thread(_SmallBasicProgram._Main) { IsBackground = true }.Start();
    }

    /// <summary>
    /// Polls up to 200 times at 50 ms each, about ten seconds, then asserts once more so that a
    /// timeout fails the test.
    /// </summary>
    static void WaitFor(Func<bool> done)
    {
        for (int i = 0; i < 200 && !done(); i++)
        {
            Thread.Sleep(50);
        }
        Assert.True(done());
    }

    static Button Button1()
    {
        WaitFor(() => Controls.Buttons.ContainsKey("Button1"));
        return Controls.Buttons["Button1"];
    }

    static decimal ButtonLeft => decimal.Parse(Button1().Left.ToString(), CultureInfo.InvariantCulture);

    [Fact]
    public void WindowIs1024By768WithTheButton()
    {
        Assert.Equal("▲", Button1().Caption.ToString());
        Assert.Equal("1024", GraphicsWindow.Width.ToString());
        Assert.Equal("768", GraphicsWindow.Height.ToString());
    }

    [Fact]
    public void FirstLineIsTheThirdCharacterOfTheFirstPath()
    {
        WaitFor(() => Output.Seen.Count > 0);
        Assert.Equal("\\", Output.Seen.First());
    }

    [Fact]
    public void PassesCountOneToSixtyThenAgain()
    {
        WaitFor(() => Output.Seen.Count > 61);
        Assert.Equal(Enumerable.Range(1, 60).Append(1).Select(n => n.ToString()), Output.Seen.Skip(1).Take(61));
    }

    [Fact]
    public void ButtonSettlesLeftOfThePointerOnTheFloor()
    {
        Mouse.MouseX = 620;
        // With the pointer at 620, the button's left should settle near 500, which is 120 to its
        // left.
        WaitFor(() => ButtonLeft is >= 499.9m and <= 500.1m && Button1().Top.ToString() == "700.2");
        for (int i = 0; i < 10; i++)
        {
            Thread.Sleep(10);
            Assert.Equal("700.2", Button1().Top.ToString());
        }
    }

    [Fact]
    public void ButtonIsKeptInsideTheWindowEdges()
    {
        Mouse.MouseX = 0;
        WaitFor(() => ButtonLeft is >= -24 and <= -23.9m);
        Mouse.MouseX = 1300;
        WaitFor(() => ButtonLeft is >= 1024 and <= 1060);
    }

    sealed class Lines : StringWriter
    {
        public readonly ConcurrentQueue<string> Seen = new();

        public override void WriteLine(string value)
        {
            // Only the first 100 lines are kept, so later output is dropped and the queue stays
            // bounded.
            if (Seen.Count < 100)
            {
                Seen.Enqueue(value);
            }
        }
    }
}
