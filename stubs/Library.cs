// Stand-in for the runtime namespace Microsoft.SmallBasic.Library; GraphicsWindow, Controls and Mouse only keep values.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

#pragma warning disable CS0660, CS0661

namespace Microsoft.SmallBasic.Library;

public struct Primitive
{
    private string text;
    private Dictionary<string, Primitive> items;

    private decimal Number => decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal number) ? number : 0;

    public Primitive this[Primitive key]
    {
        get
        {
            if (items != null)
            {
                return items.GetValueOrDefault(key.ToString());
            }
            decimal index = key.Number;
            // A plain text indexed by a number gives its character at that zero-based position
            // here, which Small Basic's own array indexing does not do.
            return index >= 0 && index < text?.Length ? text[(int)index].ToString() : default;
        }
        set
        {
            items ??= new();
            text = null;
            items[key.ToString()] = value;
        }
    }

    public static implicit operator Primitive(string value) => new() { text = value };
    public static implicit operator Primitive(int value) => (decimal)value;
    public static implicit operator Primitive(double value) => (decimal)value;
    public static implicit operator Primitive(decimal value) => value.ToString(CultureInfo.InvariantCulture);
    public static Primitive operator +(Primitive left, Primitive right) => left.Number + right.Number;
    public static Primitive operator -(Primitive left, Primitive right) => left.Number - right.Number;
    public static Primitive operator /(Primitive left, Primitive right) => left.Number / right.Number;
    public static bool operator <(Primitive left, Primitive right) => left.Number < right.Number;
    public static bool operator >(Primitive left, Primitive right) => left.Number > right.Number;
    /// <summary>
    /// Only the numeric values are compared, and any non-numeric text counts as 0, so two different
    /// words are equal here, unlike Small Basic, which compares such texts as strings.
    /// </summary>
    public static bool operator ==(Primitive left, Primitive right) => left.Number == right.Number;
    public static bool operator !=(Primitive left, Primitive right) => left.Number != right.Number;

    public override string ToString() => text ?? "";
}

public static class File
{
    public static Primitive GetFiles(Primitive directoryPath)
    {
        Primitive files = default;
        try
        {
            string[] paths = Directory.GetFiles(directoryPath.ToString());
            for (int i = 0; i < paths.Length; i++)
            {
                // The paths are keyed from 0 here, while Small Basic's File.GetFiles numbers them
                // from 1.
                files[i] = paths[i];
            }
        }
        catch
        {
            return "FAILED";
        }
        return files;
    }
}

public static class TextWindow
{
    public static void WriteLine(Primitive data) => Console.WriteLine(data.ToString());
    public static void Clear() => Console.Clear();
    public static void PauseIfVisible() => Console.ReadLine();
}

public static class GraphicsWindow
{
    public static Primitive Width { get; set; }
    public static Primitive Height { get; set; }
    public static Primitive Left { get; set; }
    public static Primitive Top { get; set; }
}

public static class Mouse
{
    public static Primitive MouseX { get; set; }
    public static Primitive MouseY { get; set; }
}

public sealed record Button(Primitive Caption, Primitive Left, Primitive Top);

public static class Controls
{
    public static readonly ConcurrentDictionary<string, Button> Buttons = new();

    public static Primitive AddButton(Primitive caption, Primitive left, Primitive top)
    {
        string name = "Button" + (Buttons.Count + 1);
        Buttons[name] = new Button(caption, left, top);
        return name;
    }

    public static void Move(Primitive control, Primitive x, Primitive y)
    {
        string name = control.ToString();
        Buttons[name] = Buttons[name] with { Left = x, Top = y };
    }
}
