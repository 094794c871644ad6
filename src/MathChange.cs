/*
 * Turns a decimal integer string into short display text with one truncated decimal place and a
 * magnitude suffix. BigInteger lets values beyond the long range parse. Thresholds rise by factors
 * of 1000 and are checked from the largest down.
 */
using UnityEngine;
using System.Numerics;

public static class MathChange
{
    public static string OnChangeGlodNumber(string strTotal)
    {
        // Non-numeric input makes BigInteger.Parse throw; negative values are only logged here,
        // then fail every comparison and come back as their plain digits.
        BigInteger result = BigInteger.Parse(strTotal);
        int startnumber;
        if (result < 0)
        {
            Debug.Log(strTotal + "<color=red>=====金币单次为  总数==================</color>" + result);
        }
        // Anything above ten to the thirtieth is clamped to a fixed display string.
        if (result > BigInteger.Parse("1000000000000000000000000000000"))
        {
            return "999.9ae";
        }
        else if (result > BigInteger.Parse("1000000000000000000000000000"))//27位
        {
            startnumber = result.ToString().Length - ("1000000000000000000000000000".Length - 1);
            return result.ToString().Insert(startnumber, ".").Substring(0, startnumber + 2) + "ae";
        }
        else if (result > BigInteger.Parse("1000000000000000000000000"))
        {
            startnumber = result.ToString().Length - ("1000000000000000000000000".Length - 1);
            return result.ToString().Insert(startnumber, ".").Substring(0, startnumber + 2) + "ad";
        }
        else if (result > BigInteger.Parse("1000000000000000000000"))
        {
            startnumber = result.ToString().Length - ("1000000000000000000000".Length - 1);
            return result.ToString().Insert(startnumber, ".").Substring(0, startnumber + 2) + "ac";
        }
        else if (result > 1000000000000000000)
        {
            startnumber = result.ToString().Length - (1000000000000000000.ToString().Length - 1);
            return result.ToString().Insert(startnumber, ".").Substring(0, startnumber + 2) + "ab";
        }
        else if (result > 1000000000000000)
        {
            startnumber = result.ToString().Length - (1000000000000000.ToString().Length - 1);
            return result.ToString().Insert(startnumber, ".").Substring(0, startnumber + 2) + "aa";
        }
        else if (result > 1000000000000)
        {
            startnumber = result.ToString().Length - (1000000000000.ToString().Length - 1);
            return result.ToString().Insert(startnumber, ".").Substring(0, startnumber + 2) + "t";
        }
        else if (result > 1000000000)
        {
            startnumber = result.ToString().Length - (1000000000.ToString().Length - 1);
            return result.ToString().Insert(startnumber, ".").Substring(0, startnumber + 2) + "b";
        }
        else if (result > 1000000)
        {
            startnumber = result.ToString().Length - (1000000.ToString().Length - 1);
            return result.ToString().Insert(startnumber, ".").Substring(0, startnumber + 2) + "m";
        }
        else if (result > 1000)
        {
            startnumber = result.ToString().Length - (1000.ToString().Length - 1);
            // startnumber counts the digits left of the decimal point. Example: "12345" has 5
            // digits and 1000 has 3 zeros, so startnumber is 2, the insert gives "12.345", and the
            // first 4 characters plus the suffix give "12.3k"; digits are cut, not rounded.
            return result.ToString().Insert(startnumber, ".").Substring(0, startnumber + 2) + "k";
        }
        else
        {
            return result.ToString();
        }
    }
}
