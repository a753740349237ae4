/*
 * Writes an amount as Chinese capital money by rounding it to whole fen and walking those digits
 * from the left. Each digit's place, counted from the right, indexes Units.
 */
using System;
using System.Text;

public class MoneyConvertChinese
{
    const string Digits = "零壹贰叁肆伍陆柒捌玖";
    const string Units = "分角元拾佰仟万拾佰仟亿拾佰仟";

    /// <summary>An amount as Chinese capital money: 123.45 → 壹佰贰拾叁元肆角伍分, 100 → 壹佰元整.</summary>
    public string MoneyToChinese(string money)
    {
        decimal amount = decimal.Parse(money);
        // Example: "123.456" gives 12346 fen, and the fen digits drive the loop.
        string figures = ((long)Math.Round(Math.Abs(amount) * 100, MidpointRounding.AwayFromZero)).ToString();
        if (figures == "0")
            return "零元整";
        StringBuilder result = new StringBuilder(amount < 0 ? "负" : "");
        // Set by a zero digit, so a single 零 comes before the next nonzero digit.
        bool zero = false;
        for (int i = 0; i < figures.Length; i++)
        {
            int position = figures.Length - 1 - i;
            int digit = figures[i] - '0';
            if (digit != 0)
            {
                result.Append(zero ? "零" : "").Append(Digits[digit]).Append(Units[position]);
                zero = false;
            }
            else if (position == 2)
            {
                // Example: 100 gives "10000"; the zero yuan digit still writes 元, giving 壹佰元.
                if (figures.Length > 3)
                    result.Append('元');
                zero = false;
            }
            else
            {
                // 万 and 亿 stand when their section has a figure other than zero.
                if ((position == 6 || position == 10) && figures.Substring(Math.Max(0, i - 3), Math.Min(i, 3) + 1).Trim('0').Length > 0)
                    result.Append(Units[position]);
                zero = true;
            }
        }
        // 整 is added only when both the 角 and 分 digits are zero.
        if (figures.EndsWith("00"))
            result.Append('整');
        return result.ToString();
    }
}
