/*
 * Pins how BigNumber, a signed decimal number kept as digits, parses, calculates, compares and
 * prints, and how UnitShortNum prints its short form. Each test builds numbers from digit strings,
 * which may carry a unit suffix, and changes them in place with Add, Sub, Mut or Des. It then
 * reads the result through PrintString: mode 2 gives every digit, and mode 1 gives the short form
 * with a suffix taken from UtilTools.num2Unit.
 */
using Xunit;

public class BigNumberTests
{
	/// <summary>
	/// Mode 2 prints every digit with no suffix, so expected values can be written as plain
	/// integers.
	/// </summary>
	private static string Full(BigNumber b) { return b.PrintString(2); }

	[Fact]
	public void ParsesEveryFormAndCalculates()
	{
		Assert.Equal("12345", Full(new BigNumber("12345")));
		Assert.Equal("-12", Full(new BigNumber("-12")));
		// A suffix in the string scales the digits, so 12.5 with K reads back in full as 12500;
		// the two-argument constructor takes the unit apart and gives the same value.
		Assert.Equal("12500", Full(new BigNumber("12.5K")));
		Assert.Equal("12.5K", new BigNumber("12.5", "K").PrintString(1));

		// Traced: 1500 + 500 - 1000 - 250 + 50 = 800, then 800 × 3 × -2 = -4800, then -4800 / -16
		// = 300. String and BigNumber arguments act the same way.
		BigNumber n = new BigNumber("1500");
		n.Add(new BigNumber("500"));
		n.Add("-1000");
		n.Sub(new BigNumber("250"));
		n.Sub("-50");
		Assert.Equal("800", Full(n));
		n.Mut(new BigNumber("3"));
		n.Mut("-2");
		Assert.Equal("-4800", Full(n));
		n.Des(new BigNumber("-16"), false);
		Assert.Equal("300", Full(n));
		// The one-argument Des is checked only through its float return value, 10 / 4 = 2.5.
		Assert.Equal(2.5f, new BigNumber("10").Des(new BigNumber("4")));
	}

	[Theory]
	[InlineData("999", "1", "1000")]       // carry into a new digit
	[InlineData("-5", "12", "7")]          // sign change through add
	[InlineData("-999", "-1", "-1000")]
	[InlineData("-5", "5", "0")]           // a zero is positive
	public void AddCarriesAndChangesSign(string a, string b, string sum)
	{
		BigNumber n = new BigNumber(a);
		n.Add(new BigNumber(b));
		Assert.Equal(sum, Full(n));
	}

	[Theory]
	[InlineData("1000", "1", "999")]       // borrow through zeros, leading zero dropped
	[InlineData("5", "12", "-7")]          // sign change
	[InlineData("-5", "-12", "7")]
	[InlineData("12", "12", "0")]
	[InlineData("-12345", "-12345", "0")]
	public void SubBorrowsAndChangesSign(string a, string b, string diff)
	{
		BigNumber n = new BigNumber(a);
		n.Sub(new BigNumber(b));
		Assert.Equal(diff, Full(n));
	}

	[Fact]
	public void DivisionKeepsDecimalsOnlyWhenAsked()
	{
		BigNumber kept = new BigNumber("10");
		kept.Des(new BigNumber("4"), true);
		Assert.Equal("2.5", Full(kept));

		BigNumber whole = new BigNumber("10");
		whole.Des(new BigNumber("4"), false);
		Assert.Equal("2", Full(whole));

		BigNumber less = new BigNumber("7");
		less.Des(new BigNumber("8"), true);
		Assert.Equal("0.875", Full(less));

		// Decimals of an earlier division do not stay after an exact one.
		kept.Des(new BigNumber("1"), true);
		Assert.Equal("2", Full(kept));

		BigNumber same = new BigNumber("-42");
		same.Des(new BigNumber("42"), false);
		Assert.Equal("-1", Full(same));
	}

	[Fact]
	public void ZeroProductIsOnePositiveZero()
	{
		BigNumber n = new BigNumber("-123");
		n.Mut(new BigNumber("0"));
		Assert.Equal("0", Full(n));
		Assert.Equal(0, n.Compare(new BigNumber("0")));
		BigNumber zero = new BigNumber("0");
		zero.Mut("-456");
		Assert.Equal("0", Full(zero));
	}

	[Fact]
	public void ShortNumPrintsThroughObject()
	{
		// Calling ToString through an object reference checks that UnitShortNum overrides it
		// rather than hiding it.
		object shortNum = new UnitShortNum { bPositive = false, hundreds_place = '0', tens_place = '1', ones_place = '2', decimal_place = '5', unit = 3 };
		Assert.Equal("-12.5K", shortNum.ToString());
	}

	[Theory]
	[InlineData("5", "5")]
	[InlineData("42", "42")]
	[InlineData("123", "123")]
	[InlineData("1000", "1K")]
	[InlineData("1234", "1.2K")]
	[InlineData("12345", "12.3K")]
	[InlineData("123456", "123.4K")]
	[InlineData("-98765", "-98.7K")]
	[InlineData("1500000", "1.5M")]
	public void ShortFormOfEveryPlaceCount(string value, string shortForm)
	{
		// The short form keeps the leading places and one decimal by cutting, not rounding: 1234
		// gives 1.2K, 123456 gives 123.4K, and -98765 drops its 65 to give -98.7K.
		Assert.Equal(shortForm, new BigNumber(value).PrintString(1));
	}

	[Fact]
	public void EverySuffixReadsBack()
	{
		// The key is the number of places the suffix scales by: a single 7 with that suffix must
		// have key + 1 digits, as K with key 3 gives 7000. Key 0 is skipped.
		foreach (var pair in UtilTools.num2Unit)
		{
			if (pair.Key == 0)
				continue;
			BigNumber n = new BigNumber("7" + pair.Value);
			Assert.Equal(pair.Key + 1, n.Length);
			Assert.Equal("7" + pair.Value, n.PrintString(1));
		}
	}

	[Fact]
	public void UnknownUnitLeavesNoDigits()
	{
		// An unknown unit, passed apart or inside the string, leaves a number with no digits
		// instead of raising an error.
		Assert.Equal(0, new BigNumber("12", "?").Length);
		Assert.Equal(0, new BigNumber("12?").Length);
	}

	[Fact]
	public void ComparesBySignThenMagnitude()
	{
		// The sign decides first, so 3 ranks above -50 despite its smaller magnitude. Among
		// negatives the larger magnitude ranks lower, so -100 is below -99.
		Assert.Equal(1, new BigNumber("3").Compare(new BigNumber("-50")));
		Assert.Equal(-1, new BigNumber("99").Compare(new BigNumber("100")));
		Assert.Equal(0, new BigNumber("100").Compare(new BigNumber("100")));
		Assert.Equal(-1, new BigNumber("-5").Compare(new BigNumber("-3")));
		Assert.Equal(-1, new BigNumber("-100").Compare(new BigNumber("-99")));
		// A zero reached by subtracting two equal negatives must compare equal to a parsed 0, so
		// subtraction has to leave it with the same sign.
		BigNumber zero = new BigNumber("-12345");
		zero.Sub(new BigNumber("-12345"));
		Assert.Equal(0, zero.Compare(new BigNumber("0")));
		Assert.Equal(-1f, new BigNumber("-5").Des(new BigNumber("5")));
		// CompareOther takes raw digits as a char array. The second case expects -1000 to rank
		// above 999, so only magnitudes are weighed there.
		Assert.Equal(-1, new BigNumber("123").CompareOther("124".ToCharArray()));
		Assert.Equal(1, new BigNumber("-1000").CompareOther("999".ToCharArray()));
		Assert.True(new BigNumber("-3").IsLessThanZero());
		Assert.True(new BigNumber("0").IsLessThanZero());
		Assert.False(new BigNumber("3").IsLessThanZero());
	}

	[Fact]
	public void UnitShortNumPrintsItsPlaces()
	{
		// Each place is a digit char. Leading '0' places are dropped, a '0' decimal place is left
		// out, bPositive false adds a minus sign, and unit chooses the suffix (6 gives M).
		UnitShortNum num = new UnitShortNum { bPositive = true, hundreds_place = '0', tens_place = '0', ones_place = '5', decimal_place = '0', unit = 6 };
		Assert.Equal("5M", num.ToString());
		num.decimal_place = '2';
		Assert.Equal("5.2M", num.ToString());
		num.tens_place = '1';
		num.bPositive = false;
		Assert.Equal("-15.2M", num.ToString());
		num.hundreds_place = '3';
		num.decimal_place = '0';
		Assert.Equal("-315M", num.ToString());
	}
}
