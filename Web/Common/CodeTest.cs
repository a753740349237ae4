using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web.UI;

/// <summary>The login captcha: a random 4-character code kept in Code and drawn as an image. When the
/// environment variable CHECKCODE is set, that text is drawn and kept instead.</summary>
public class CodeTest
{
    const string Characters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
    static readonly Random Random = new Random();

    public static string Code;

    public static void makeCode(Page page)
    {
        string code = Environment.GetEnvironmentVariable("CHECKCODE");
        if (string.IsNullOrEmpty(code))
        {
            char[] characters = new char[4];
            lock (Random)
                for (int i = 0; i < characters.Length; i++)
                    characters[i] = Characters[Random.Next(Characters.Length)];
            code = new string(characters);
        }
        Code = code;
        using (Bitmap image = new Bitmap(16 * code.Length + 10, 24))
        using (Graphics graphics = Graphics.FromImage(image))
        using (Font font = new Font(FontFamily.GenericSansSerif, 13, FontStyle.Bold))
        using (MemoryStream stream = new MemoryStream())
        {
            graphics.Clear(Color.White);
            graphics.DrawString(code, font, Brushes.DarkBlue, 3, 2);
            image.Save(stream, ImageFormat.Png);
            page.Response.ClearContent();
            page.Response.ContentType = "image/png";
            page.Response.BinaryWrite(stream.ToArray());
            page.Response.End();
        }
    }
}
