/*
 * Holds a signed number as three whole-digit characters, one decimal-digit character and a unit
 * index, and renders it by joining each digit's UtilTools.numberStr entry with the num2Unit
 * suffix.
 */
using UnityEngine;

public class UnitShortNum
{
	/// <summary>
	/// When false, a minus sign is prepended to the finished string.
	/// </summary>
	public bool bPositive;
	public char hundreds_place;
	public char tens_place;
	public char ones_place;
	public char decimal_place;
	public int unit;

	public override string ToString()
	{
		string retStr;

		// Leading '0' digits are dropped: hundreds whenever it is '0', tens only when hundreds is
		// also '0'. A '0' decimal digit drops the point too.
		if (hundreds_place == '0')
		{
			if (tens_place == '0')
			{
				if (decimal_place == '0')
				{
					retStr = UtilTools.numberStr[ones_place] + UtilTools.num2Unit[unit];
					if (bPositive)
						return retStr;
					else
						return "-" + retStr;
				}
				else
				{
					retStr = UtilTools.numberStr[ones_place] + "." +
							 UtilTools.numberStr[decimal_place] + UtilTools.num2Unit[unit];
					if (bPositive)
						return retStr;
					else
						return "-" + retStr;
				}
			}
			else
			{
				string first2 = UtilTools.numberStr[tens_place];
				if (decimal_place == '0')
				{
					retStr = first2 + UtilTools.numberStr[ones_place] + UtilTools.num2Unit[unit];
					if (bPositive)
						return retStr;
					else
						return "-" + retStr;
				}
				else
				{
					retStr = first2 + UtilTools.numberStr[ones_place] + "." +
							 UtilTools.numberStr[decimal_place] + UtilTools.num2Unit[unit];
					if (bPositive)
						return retStr;
					else
						return "-" + retStr;
				}
			}
		}
		else
		{
			string first3 = UtilTools.numberStr[hundreds_place];
			string second3 = UtilTools.numberStr[tens_place];

			// With hundreds non-zero, tens is always written, so a middle '0' is kept.
			if (decimal_place == '0')
				retStr = first3 + second3 + UtilTools.numberStr[ones_place] + UtilTools.num2Unit[unit];
			else
				retStr = first3 + second3 + UtilTools.numberStr[ones_place] + "." + UtilTools.numberStr[decimal_place] + UtilTools.num2Unit[unit];
			if (bPositive)
				return retStr;
			else
				return "-" + retStr;
		}
	}
}
