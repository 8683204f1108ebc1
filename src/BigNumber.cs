/*
 * Signed decimal integer arithmetic on long numbers, each held as a char array of digits, most
 * significant first, plus a sign flag, and exported to Lua through SLua's CustomLuaClass
 * attribute. A value is parsed from a plain integer string, or from a short form with a
 * one-character suffix that UtilTools.unit2Num turns into a count of decimal places to shift by.
 * Add, Sub, Mut and Des change the object in place, and Add and Sub hand mixed-sign cases to each
 * other. Each overload that changes the object ends by setting MaxDigit from the new digit array
 * and calling UpdateShortUnit, which derives the digit fields and unit that PrintString(1)
 * abbreviates. Sub(BigNumber), Mut and Des work in static buffers shared by all instances, and
 * those buffers exist only after a constructor has allocated them.
 */
using System;
using SLua;
using UnityEngine;

/// <summary>
/// 自定义数字大值默认兼容计算器
/// 其Max，Min长度为bit
/// The Max and Min length is bit
/// </summary>
[CustomLuaClass]
public class BigNumber
{
    /// <summary>
    /// 最大位数
    /// the max number of digits
    /// </summary>
    public int MaxDigit;

    /// <summary>
    /// 数字
    /// number
    /// </summary>
    public char[] bignum;

    /// <summary>
    /// 小数
    /// decimalnum
    /// </summary>
    public char[] decimalnum;

    /// <summary>
    /// 正负
    /// Positive or Negative
    /// </summary>
    public bool bPositive;

    /// <summary>
    /// 百位
    /// hundreds digit
    /// </summary>
    public char hundreds_place;

    /// <summary>
    /// 十位
    /// tens digit
    /// </summary>
    public char tens_place;

    /// <summary>
    /// 个位
    /// ones digit
    /// </summary>
    public char ones_place;

    /// <summary>
    /// 小数位
    /// decimal digit
    /// </summary>
    public char decimal_place;

    /// <summary>
    /// 单位，按三位一组计的位数
    /// the unit, number of digits counted in groups of three
    /// </summary>
    public int unit;

    /// <summary>
    /// Static factory that returns the result of the string constructor; an empty string still
    /// yields an object, only with an error logged and its fields unset.
    /// </summary>
    public static BigNumber New(string num)
    {
        return new BigNumber(num);
    }

    /// <summary>
    /// Builds an independent object: the digits and, when present, the decimal digits are copied
    /// into new arrays, so later in-place operations on either number leave the other alone. The
    /// display fields are copied as they stand rather than recomputed. The copy is made through the
    /// parameterless constructor, so it never allocates the shared scratch buffers; a null source
    /// throws on its Length.
    /// </summary>
    public static BigNumber Copy(BigNumber bignumber)
    {
        BigNumber copynumber = new BigNumber();
        copynumber.bignum = new char[bignumber.Length];
        // Copies Length digits, which relies on MaxDigit matching the length of the source's
        // bignum, as the arithmetic methods keep it.
        for (int i = 0; i < bignumber.Length; i++)
        {
            copynumber.bignum[i] = bignumber.bignum[i];
        }

        copynumber.MaxDigit = bignumber.Length;
        copynumber.bPositive = bignumber.bPositive;
        // A null decimalnum stays null in the copy, so PrintString(2) prints no fraction for it
        // either.
        if (bignumber.decimalnum != null)
        {
            copynumber.decimalnum = new char[bignumber.decimalnum.Length];
            for (int i = 0; i < bignumber.decimalnum.Length; i++)
            {
                copynumber.decimalnum[i] = bignumber.decimalnum[i];
            }
        }

        copynumber.hundreds_place = bignumber.hundreds_place;
        copynumber.tens_place = bignumber.tens_place;
        copynumber.ones_place = bignumber.ones_place;
        copynumber.decimal_place = bignumber.decimal_place;
        copynumber.unit = bignumber.unit;
        return copynumber;
    }

    /// <summary>
    /// Leaves every field at its default: bignum null, MaxDigit 0 and bPositive false. MaxDigit 0
    /// is what the BigNumber-copying constructor rejects as uninitialised, so such an object has to
    /// be filled through a SetValue overload before it takes part in arithmetic.
    /// </summary>
    public BigNumber()
    {
    }
    /// <summary>
    /// 短数仅仅含有纯数字,如：1234.56
    ///the Short Number is PureNumber,such as 1234.56
    /// </summary>
    /// <param name="shorts">短数 Shortnum</param>
    /// <param name="unit">后缀 suffix</param>
    public BigNumber(string shorts, string unit)
    {
        // On an empty number or suffix the constructor logs and returns before any field is set,
        // leaving bignum null, MaxDigit 0 and bPositive false.
        if (string.IsNullOrEmpty(shorts))
        {
            Debug.LogError("短数字符串为空");
            return;
        }
        if (string.IsNullOrEmpty(unit))
        {
            Debug.LogError("单位字符串为空");
            return;
        }

        // The scratch buffers are static, so only the first constructor call in the process
        // allocates them; every later instance reuses the same 128-slot arrays.
        if (calculate == null)
        {
            calculate = new char[128];
        }
        if (integer == null)
        {
            integer = new char[128];
        }
        if (decimalnumber == null)
        {
            decimalnumber = new char[128];
        }
        // Sign and length are reset before parsing, and ShortUnitInit overwrites both when the
        // suffix is known. With an unknown suffix they stay positive and 0, and UpdateShortUnit
        // then computes unit 0 from MaxDigit 0, because (0 - 1) / 3 truncates to 0 in C# and no
        // digit branch matches; bignum stays null.
        bPositive = true;
        MaxDigit = 0;
        SetValue(shorts, unit);
    }

    /// <summary>
    /// Parses either a plain integer string with an optional leading '-' or a number followed by a
    /// one-character suffix; the choice between the two is made in SetValue(string). An empty
    /// string is logged and leaves the object with default fields.
    /// </summary>
    public BigNumber(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            Debug.LogError("字符串为空");
            return;
        }
        if (calculate == null)
        {
            calculate = new char[128];
        }
        if (integer == null)
        {
            integer = new char[128];
        }
        if (decimalnumber == null)
        {
            decimalnumber = new char[128];
        }
        bPositive = true;
        MaxDigit = 0;
        SetValue(value);
    }

    /// <summary>
    /// Takes another BigNumber's sign, digits and display fields through SetValue(BigNumber); its
    /// decimalnum is not taken over. A null source, or one whose MaxDigit is still 0, is logged and
    /// skipped, leaving this object unset.
    /// </summary>
    public BigNumber(BigNumber value)
    {
        if (value == null)
        {
            Debug.LogError("赋值的BigNumber为空");
            return;
        }

        if (value.MaxDigit == 0)
        {
            Debug.LogError("赋值的BigNumber未初始化");
            return;
        }

        // Only calculate is allocated here; integer and decimalnumber, which float Des writes
        // into, are allocated by the string constructors.
        if (calculate == null)
        {
            calculate = new char[128];
        }
        bPositive = true;
        // MaxDigit 0 makes the length check in SetValue fail against the nonzero source, so a
        // fresh bignum array of the source's length is allocated and filled.
        MaxDigit = 0;
        SetValue(value);
    }

    /// <summary>
    /// Copies value into this object, reusing the existing bignum array when the lengths already
    /// match. The flag set below is true only when the length and every digit are already equal; in
    /// that case just the sign is taken and the digits and display fields are left as they are.
    /// decimalnum is not copied here, and value is only read.
    /// </summary>
    public void SetValue(BigNumber value)
    {
        bool needrenew = false;
        if (MaxDigit == value.MaxDigit)
        {
            needrenew = true;
            for (int i = 0; i < value.Length; i++)
            {
                if (bignum[i] != value.bignum[i])
                {
                    needrenew = false;
                    break;
                }
            }
        }

        bPositive = value.bPositive;
        if (!needrenew)
        {
            // A new array is allocated only when the length changes; with equal lengths the
            // existing array is overwritten digit by digit.
            if (MaxDigit != value.MaxDigit)
            {
                MaxDigit = value.MaxDigit;
                bignum = new char[MaxDigit];
            }

            for (int i = 0; i < value.Length; i++)
            {
                bignum[i] = value.bignum[i];
            }

            // The display fields are copied rather than recomputed with UpdateShortUnit, so they
            // are only as current as the source's.
            hundreds_place = value.hundreds_place;
            tens_place = value.tens_place;
            ones_place = value.ones_place;
            decimal_place = value.decimal_place;
            unit = value.unit;
        }
    }

    /// <summary>
    /// Two steps in this order: ShortUnitInit builds the scaled digit string and the sign, then
    /// UpdateShortUnit derives the display fields from them. If the suffix is unknown,
    /// ShortUnitInit returns without touching any field and UpdateShortUnit recomputes from
    /// whatever the fields already held.
    /// </summary>
    public void SetValue(string shorts, string unit)
    {
        ShortUnitInit(shorts, unit);
        UpdateShortUnit();
    }

    /// <summary>
    /// Routes by the last character: a character that Char.IsNumber rejects is taken as a
    /// one-character suffix and the rest goes to the short-form path; otherwise the whole string is
    /// read as a plain integer. The string must be non-empty, since its last index is read first.
    /// </summary>
    public void SetValue(string value)
    {
        string wordunit = "";
        if (!Char.IsNumber(value[value.Length - 1]))
        {
            wordunit = value[value.Length - 1].ToString();
            value = value.Substring(0, value.Length - 1);
        }

        if (!string.IsNullOrEmpty(wordunit))
        {
            SetValue(value, wordunit);
            return;
        }
        // Plain integer path: a leading '-' makes the value negative and is not counted in
        // MaxDigit, e.g. "-123" gives MaxDigit 3 and the digits '1', '2', '3'.
        bPositive = true;
        MaxDigit = value.Length;
        if (value[0] == '-')
        {
            MaxDigit--;
            bPositive = false;
        }
        bignum = new char[MaxDigit];
        // For a positive string the characters become the digits directly; ToCharArray returns a
        // new array that replaces the one just allocated.
        if (bPositive)
        {
            bignum = value.ToCharArray();
        }
        else
        {
            // For a negative value every '-' is skipped while copying, and the remaining
            // characters fill the MaxDigit slots from the left.
            int index = 0;
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] != '-')
                {
                    bignum[index] = value[i];
                    index++;
                }
            }
        }
        UpdateShortUnit();
    }

    /// <summary>
    /// Turns a short form such as "1234.56" plus a suffix into a full digit string. The suffix is
    /// looked up in UtilTools.unit2Num, and its value is the number of decimal places the number is
    /// shifted left. Digits are copied with the point removed, and zeros are appended to make up
    /// the rest of the shift. The display fields are not updated here; SetValue(string, string)
    /// calls UpdateShortUnit afterwards.
    /// </summary>
    public void ShortUnitInit(string shorts, string unit)
    {
        int unitvalue = 0;
        // An unknown suffix is logged and the method returns before any field changes, so the
        // sign, length and digits keep their previous values.
        if (UtilTools.unit2Num.ContainsKey(unit))
        {
            unitvalue = UtilTools.unit2Num[unit];
        }
        else
        {
            Debug.LogError("单位错误，请核对后再运算");
            return;
        }
        // A leading '-' sets the sign and is left out of the digits.
        bPositive = shorts[0] != '-';
        if (!bPositive)
            shorts = shorts.Substring(1);

        // The fractional digits use up part of the shift: unitvalue drops by their count, and
        // decimalpointnum = -1 removes the point itself from the length.
        int decimalpointIndex = shorts.IndexOf(".");
        int decimalplaces = 0;
        int decimalpointnum = 0;
        if (decimalpointIndex > -1)
        {
            decimalplaces = shorts.Length - (decimalpointIndex + 1);
            decimalpointnum = -1;
        }
        // With "1234.56" and a suffix mapped to 6: decimalplaces is 2, unitvalue becomes 4,
        // MaxDigit is 7 + 4 - 1 = 10, and the loop yields "1234560000". With more fractional
        // digits than the shift, unitvalue goes negative and the trailing ones are cut, e.g.
        // "1.234" with a shift of 1 gives MaxDigit 2 and "12".
        unitvalue = unitvalue - decimalplaces;
        MaxDigit = shorts.Length + unitvalue + decimalpointnum;
        bignum = new char[MaxDigit];
        int index = 0;
        // The loop covers shorts.Length + unitvalue positions. Inside shorts only characters other
        // than the point are copied, and each position past its end appends a '0'. index advances
        // only on a write, so the point takes no slot.
        for (int i = 0; i < shorts.Length + unitvalue; i++)
        {
            if (shorts.Length > i)
            {
                if (shorts[i] != '.')
                {
                    bignum[index] = shorts[i];
                    index++;
                }
            }
            else
            {
                bignum[index] = '0';
                index++;
            }
        }
    }

    /// <summary>
    /// Derives the abbreviated display from bignum. unit1 is the number of digits after a leading
    /// group of one to three digits, always a multiple of 3. The leading group goes into hundreds,
    /// tens and ones, padded on the left with '0', and the next digit goes into decimal_place. For
    /// "12345", unit1 = 4 / 3 * 3 = 3 and unitValue = 2, giving tens '1', ones '2', decimal_place
    /// '3' and unit 3, which PrintString(1) shows as "12.3" followed by the word for 3.
    /// </summary>
    public void UpdateShortUnit()
    {
        // startIndex is fixed at 0, so the offsets below index bignum from its most significant
        // digit.
        int startIndex = 0;
        int unit1 = (MaxDigit - 1) / 3 * 3;
        int unitValue = MaxDigit - unit1;
        if (unitValue == 3)
        {
            hundreds_place = bignum[startIndex + 0];
            tens_place = bignum[startIndex + 1];
            ones_place = bignum[startIndex + 2];
            // decimal_place falls back to '0' when the leading group is the whole number, as with
            // MaxDigit 3 in this branch, and PrintString(1) then omits the fraction.
            decimal_place = MaxDigit >= 4 + startIndex ? bignum[startIndex + 3] : '0';
        }
        else if (unitValue == 2)
        {
            hundreds_place = '0';
            tens_place = bignum[startIndex + 0];
            ones_place = bignum[startIndex + 1];
            decimal_place = MaxDigit >= 3 + startIndex ? bignum[startIndex + 2] : '0';
        }
        else if (unitValue == 1)
        {
            hundreds_place = '0';
            tens_place = '0';
            ones_place = bignum[startIndex + 0];
            decimal_place = MaxDigit >= 2 + startIndex ? bignum[startIndex + 1] : '0';
        }
        // With MaxDigit 0 none of the branches run, so the digit fields keep whatever they held
        // and only unit is set, to 0.
        unit = unit1;
    }

    /// <summary>
    /// The digit count of bignum as tracked by MaxDigit, excluding the sign and decimalnum; the
    /// arithmetic methods end by setting MaxDigit from bignum.Length, so the two agree.
    /// </summary>
    public int Length
    {
        get
        {
            return MaxDigit;
        }
    }

    /// <summary>
    /// Adds addend into this object in place. With mixed signs the addend's sign is flipped, Sub
    /// runs, and the flip is undone, so addend is changed only for the duration of the call. With
    /// equal signs the magnitudes are added column by column from the right, and the sign stays as
    /// it was.
    /// </summary>
    public void Add(BigNumber addend)//加 add
    {
        if (addend.bPositive != bPositive)
        {
            addend.bPositive = !addend.bPositive;
            Sub(addend);
            addend.bPositive = !addend.bPositive;
            return;
        }
        //计算最大长度  caculate the max len
        int MaxLenth = System.Math.Max(MaxDigit, addend.MaxDigit);//用作计算 using caculatetion
        //处理被加数 bignum   处理加数 addend.bignum  然后存储到被加数中，
        char[] cal;
        // When this number is the longer one, or the lengths are equal, the sum is written
        // straight into bignum; each position is read before that same position is written, so no
        // unread digit is overwritten. A shorter receiver gets a new array of the longer length.
        if (MaxLenth > MaxDigit)//被加数长度小于计算时长  开辟新的空间
        {
            cal = new char[MaxLenth];
        }
        else
        {
            cal = bignum;
        }
        //缺值 以 0补充  缺的值正在被参加数已知  减少操作量 no read mine
        int Lack = System.Math.Abs(MaxDigit - addend.Length);
        //进位
        int jinwei = 0;
        //需要返回数据的长度
        int returnIndex = MaxLenth - 1;
        // The shorter operand is right-aligned by reading it at j - Lack, where Lack is the length
        // difference, and positions left of its first digit count as 0. Example 999 + 1: Lack is
        // 2, and the three columns each sum to 10, so every digit becomes '0' with a carry, and
        // the final carry is handled below.
        for (int j = MaxLenth - 1; j >= 0; j--)
        {
            int bighunmber_cal = 0;
            int addnum_cal = 0;
            if (MaxDigit < MaxLenth)
            {
                if (j - Lack >= 0)
                    bighunmber_cal = UtilTools.charNumber[bignum[j - Lack]];
            }
            else
            {
                bighunmber_cal = UtilTools.charNumber[bignum[j]];
            }

            if (addend.Length < MaxLenth)
            {
                if (j - Lack >= 0)
                    addnum_cal = UtilTools.charNumber[addend.bignum[j - Lack]];
            }
            else
            {
                addnum_cal = UtilTools.charNumber[addend.bignum[j]];
            }

            // With digit values 0 to 9, a column sum is at most 9 + 9 + 1 = 19, so a carry of 1 is
            // enough.
            int temp_Cal = bighunmber_cal + addnum_cal + jinwei;
            jinwei = 0;
            if (temp_Cal >= 10)
            {
                jinwei = 1;
                temp_Cal -= 10;
            }
            cal[returnIndex] = UtilTools.numberChar[temp_Cal];
            returnIndex--;
        }

        // A carry out of the top column needs one more digit: the result is moved into an array of
        // MaxLenth + 1 with the carry in front, turning 999 + 1 into "1000".
        if (jinwei > 0)
        {
            char[] bignumNew = new char[MaxLenth + 1];
            int newIndex = MaxLenth;
            for (int i = cal.Length - 1; i >= 0; i--)
            {
                bignumNew[newIndex] = cal[i];
                newIndex--;
            }

            bignumNew[0] = UtilTools.numberChar[jinwei];
            bignum = bignumNew;
        }
        else if (MaxLenth > MaxDigit)
        {
            // Without a final carry, the sum of a longer addend already sits in the new cal array;
            // when cal was bignum itself there is nothing to swap.
            bignum = cal;
        }
        MaxDigit = bignum.Length;
        UpdateShortUnit();
    }

    /// <summary>
    /// Adds a digit array that may start with '-', using the same column addition as
    /// Add(BigNumber). With mixed signs, Sub(char[]) gets the addend with its sign reversed, built
    /// in a new array either by prepending '-' to a positive one or by stripping it from a negative
    /// one. With equal signs a negative addend just loses its '-'. The array passed in is only read
    /// here.
    /// </summary>
    public void Add(char[] addend)//加 add
    {
        bool addend_bPositive = true;
        // Only the first character decides the sign; every other character is used as a digit
        // through UtilTools.charNumber.
        if (addend[0] == '-')
        {
            addend_bPositive = false;
        }
        if (addend_bPositive != bPositive)
        {
            if (addend_bPositive)
            {
                char[] newaddend = addend;
                addend = new char[addend.Length + 1];
                addend[0] = '-';
                int index = 1;
                for (int i = 0; i <= newaddend.Length - 1; i++)
                {
                    addend[index] = newaddend[i];
                    index += 1;
                }
            }
            else if (!addend_bPositive)
            {
                char[] newaddend = addend;
                // Copying runs from the last character back to index 1, so the '-' at index 0 is
                // left out and the digits keep their order.
                addend = new char[addend.Length - 1];
                int index = addend.Length - 1;
                for (int i = newaddend.Length - 1; i >= 1; i--)
                {
                    addend[index] = newaddend[i];
                    index -= 1;
                }
            }
            Sub(addend);
            return;
        }
        else
        {
            if (!addend_bPositive)
            {
                char[] newaddend = addend;
                addend = new char[addend.Length - 1];
                int index = addend.Length - 1;
                for (int i = newaddend.Length - 1; i >= 1; i--)
                {
                    addend[index] = newaddend[i];
                    index -= 1;
                }
            }
        }
        //计算最大长度  caculate the max len
        int MaxLenth = System.Math.Max(MaxDigit, addend.Length);//用作计算 using caculatetion
                                                                //处理被加数 bignum   处理加数 addend.bignum  然后存储到被加数中，
        char[] cal;
        // Unlike Add(BigNumber), this overload reports a longer addend and a final carry through
        // Debug.LogError; the sum is still computed and stored in the same way.
        if (MaxLenth > MaxDigit)//被加数长度小于计算时长  开辟新的空间
        {
            cal = new char[MaxLenth];
            Debug.LogError("大数加法：被加数大于加数");
        }
        else
        {
            cal = bignum;
        }
        //缺值 以 0补充  缺的值正在被参加数已知  减少操作量 no read mine
        int Lack = System.Math.Abs(MaxDigit - addend.Length);
        //进位
        int jinwei = 0;
        //需要返回数据的长度
        int returnIndex = MaxLenth - 1;
        // The same right-aligned column loop as in Add(BigNumber), reading the raw array instead
        // of another object's bignum.
        for (int j = MaxLenth - 1; j >= 0; j--)
        {
            int bighunmber_cal = 0;
            int addnum_cal = 0;
            if (MaxDigit < MaxLenth)
            {
                if (j - Lack >= 0)
                    bighunmber_cal = UtilTools.charNumber[bignum[j - Lack]];
            }
            else
            {
                bighunmber_cal = UtilTools.charNumber[bignum[j]];
            }

            if (addend.Length < MaxLenth)
            {
                if (j - Lack >= 0)
                    addnum_cal = UtilTools.charNumber[addend[j - Lack]];
            }
            else
            {
                addnum_cal = UtilTools.charNumber[addend[j]];
            }

            int temp_Cal = bighunmber_cal + addnum_cal + jinwei;
            jinwei = 0;
            if (temp_Cal >= 10)
            {
                jinwei = 1;
                temp_Cal -= 10;
            }
            cal[returnIndex] = UtilTools.numberChar[temp_Cal];
            returnIndex--;
        }

        if (jinwei > 0)
        {
            Debug.LogError("大数加法：进位了");
            char[] bignumNew = new char[MaxLenth + 1];
            int newIndex = MaxLenth;
            for (int i = cal.Length - 1; i >= 0; i--)
            {
                bignumNew[newIndex] = cal[i];
                newIndex--;
            }
            bignumNew[0] = UtilTools.numberChar[jinwei];
            bignum = bignumNew;
        }
        else if (MaxLenth > MaxDigit)
        {
            bignum = cal;
        }
        MaxDigit = bignum.Length;
        UpdateShortUnit();
    }

    /// <summary>
    /// Converts the string to a char array and defers to Add(char[]), so the string is read as a
    /// signed integer, not in the suffixed short form that SetValue accepts.
    /// </summary>
    public void Add(string num)
    {
        Add(num.ToCharArray());
    }

    /// <summary>
    /// Subtracts subtrahend from this object in place. With mixed signs it becomes an addition,
    /// with the subtrahend's sign flipped for the call and restored afterwards. With equal signs
    /// the larger magnitude ends up as the minuend in bignum and the smaller one in the static
    /// calculate buffer, so the column subtraction has no borrow left after the top digit. The
    /// result sign is set by which side was larger.
    /// </summary>
    public void Sub(BigNumber subtrahend) //减 subtract
    {
        if (subtrahend.bPositive != bPositive)
        {
            subtrahend.bPositive = !subtrahend.bPositive;
            Add(subtrahend);
            subtrahend.bPositive = !subtrahend.bPositive;
            return;
        }
        bool outbPositive = true;
        int subtrahend_len = subtrahend.Length;
        // The subtrahend's digits are copied right-aligned into calculate so that its last digit
        // sits in slot 127; this requires subtrahend.Length to be at most 128.
        int minunum_Value_Index = 128 - 1;

        for (int i = (subtrahend.Length - 1); i >= 0; i--)
        {
            calculate[minunum_Value_Index] = subtrahend.bignum[i];
            minunum_Value_Index--;
        }
        // CompareOther compares magnitudes only, first by length and then digit by digit.
        int bigNumber_CompareOther_Ret = CompareOther(subtrahend.bignum);
        // Equal magnitudes give a single positive "0".
        if (bigNumber_CompareOther_Ret == 0)
        {
            bignum = new char[1];
            bignum[0] = '0';
            bPositive = true;
            MaxDigit = 1;
            UpdateShortUnit();
            return;
        }

        char[] cal;
        if (bigNumber_CompareOther_Ret == 1)
        {
            // This magnitude is the larger one, so it stays the minuend and keeps its sign.
            outbPositive = bPositive;
        }
        else if (bigNumber_CompareOther_Ret == -1)
        {
            //把被减数放到计算数组
            subtrahend_len = bignum.Length;
            // This magnitude is the smaller one, so the operands trade places. This object's
            // digits go into calculate first, and only then is bignum overwritten with the
            // subtrahend's digits; in the other order they would be lost. Example with both
            // positive, 12 - 345: calculate holds "12", bignum becomes "345", the sign is the
            // reverse of the subtrahend's, and the loop gives -333.
            minunum_Value_Index = 128 - 1;
            for (int i = (bignum.Length - 1); i >= 0; i--)
            {
                calculate[minunum_Value_Index] = bignum[i];
                minunum_Value_Index--;
            }

            // bignum is reallocated only if the lengths differ; with equal lengths the
            // subtrahend's digits overwrite it in place.
            if (MaxDigit != subtrahend.Length)
            {
                bignum = new char[subtrahend.Length];
                MaxDigit = subtrahend.Length;
            }

            //把减数放到返回数组中
            for (int i = 0; i <= MaxDigit - 1; i++)
            {
                bignum[i] = subtrahend.bignum[i];
            }
            outbPositive = !subtrahend.bPositive;
        }

        // After the ordering above, the minuend is at least as long as the subtrahend, so MaxLenth
        // equals MaxDigit and cal is bignum itself.
        int MaxLenth = System.Math.Max(MaxDigit, subtrahend_len);//用作计算 using caculatetion
        if (MaxLenth > MaxDigit)
        {
            cal = new char[MaxLenth];
        }
        else
        {
            cal = bignum;
        }
        //缺值 以 0补充  缺的值正在被参加数已知  减少操作量 no read mine
        int Lack = System.Math.Abs(MaxDigit - subtrahend_len);
        //借位
        int jiewei = 0;
        //需要返回数据的长度
        int returnIndex = MaxLenth - 1;
        // minunum_Lack_index walks calculate leftwards from slot 127, one digit per column, for
        // subtrahend_len columns; higher columns subtract 0.
        int minunum_Lack_index = 0;
        for (int j = MaxLenth - 1; j >= 0; j--)
        {
            int bighunmber_cal = 0;
            int minvalue_cal = 0;
            if (MaxDigit < MaxLenth)
            {
                if (j - Lack >= 0)
                    bighunmber_cal = UtilTools.charNumber[bignum[j - Lack]];
            }
            else
            {
                bighunmber_cal = UtilTools.charNumber[bignum[j]];
            }

            if (subtrahend_len > minunum_Lack_index)
            {
                minvalue_cal = UtilTools.charNumber[calculate[128 - 1 - minunum_Lack_index]];
                minunum_Lack_index++;
            }

            // A negative column borrows: 10 is added, and 1 is taken from the next column. Example
            // 1000 - 999: the columns compute 0-9, 0-9-1, 0-9-1 and 1-0-1, giving "0001".
            int temp_Cal = bighunmber_cal - minvalue_cal - jiewei;
            jiewei = 0;
            if (temp_Cal < 0)
            {
                temp_Cal = temp_Cal + 10;
                jiewei = 1;
            }
            cal[returnIndex] = UtilTools.numberChar[temp_Cal];
            returnIndex--;
        }

        // Leading zeros are stripped, so "0001" becomes "1". If every digit were '0', the count
        // drops by one so that a single '0' remains.
        int fenzhutouquzero = 0;
        for (int i = 0; i < cal.Length; i++)
        {
            if (cal[i] != '0')
            {
                break;
            }
            fenzhutouquzero += 1;
        }
        if (fenzhutouquzero > 0)
        {
            if (cal.Length - fenzhutouquzero == 0)
            {
                fenzhutouquzero--;
                if (fenzhutouquzero < 0) fenzhutouquzero = 0;
            }
            char[] bignumNew1 = new char[cal.Length - fenzhutouquzero];
            for (int i = cal.Length - 1; i >= fenzhutouquzero; i--)
            {
                bignumNew1[i - fenzhutouquzero] = cal[i];
            }
            cal = bignumNew1;

        }


        bignum = cal;
        bPositive = outbPositive;
        MaxDigit = bignum.Length;
        UpdateShortUnit();
    }

    /// <summary>
    /// Subtracts a digit array that may start with '-'. With mixed signs, Add(char[]) gets the
    /// subtrahend with its sign reversed in a new array; with equal signs a leading '-' is stripped
    /// into a new array. Unlike Sub(BigNumber), this overload uses no static scratch. When this
    /// magnitude is the smaller one, the two array references are swapped instead of the digits
    /// being copied.
    /// </summary>
    public void Sub(char[] subtrahend) //减 subtract
    {

        bool outbPositive = true;
        bool subend_bPositive = true;
        if (subtrahend[0] == '-')
        {
            subend_bPositive = false;
        }
        if (subend_bPositive != bPositive)
        {
            if (subend_bPositive)
            {
                char[] newsubend = subtrahend;
                subtrahend = new char[subtrahend.Length + 1];
                subtrahend[0] = '-';
                int index = 1;
                for (int i = 0; i <= newsubend.Length - 1; i++)
                {
                    subtrahend[index] = newsubend[i];
                    index += 1;
                }
            }
            else if (!subend_bPositive)
            {
                char[] newsubend = subtrahend;
                subtrahend = new char[subtrahend.Length - 1];
                int index = subtrahend.Length - 1;
                for (int i = newsubend.Length - 1; i >= 1; i--)
                {
                    subtrahend[index] = newsubend[i];
                    index -= 1;
                }
            }
            Add(subtrahend);
            return;
        }
        else
        {
            if (!subend_bPositive)
            {
                char[] newsubend = subtrahend;
                subtrahend = new char[subtrahend.Length - 1];
                int index = subtrahend.Length - 1;
                for (int i = newsubend.Length - 1; i >= 1; i--)
                {
                    subtrahend[index] = newsubend[i];
                    index -= 1;
                }
            }
        }
        int bigNumber_CompareOther_Ret = CompareOther(subtrahend);
        if (bigNumber_CompareOther_Ret == 0)
        {
            bignum = new char[1];
            bignum[0] = '0';
            bPositive = true;
            MaxDigit = 1;
            UpdateShortUnit();
            return;
        }
        char[] cal;
        if (bigNumber_CompareOther_Ret == 1)
        {
            outbPositive = bPositive;
        }
        else if (bigNumber_CompareOther_Ret == -1)
        {
            // After the swap, bignum refers to the subtrahend's array and holds the larger
            // magnitude, and the old digits become the value subtracted; the sign is then the
            // reverse of the subtrahend's.
            char[] newbignum = bignum;
            bignum = subtrahend;
            subtrahend = newbignum;
            MaxDigit = bignum.Length;
            outbPositive = !subend_bPositive;
        }

        // MaxLenth equals MaxDigit after the ordering, so cal is bignum and the difference is
        // written into it in place, with the shorter side read right-aligned through Lack as in
        // Add.
        int MaxLenth = System.Math.Max(MaxDigit, subtrahend.Length);//用作计算 using caculatetion

        if (MaxLenth > MaxDigit)
        {
            cal = new char[MaxLenth];
        }
        else
        {
            cal = bignum;
        }
        //缺值 以 0补充  缺的值正在被参加数已知  减少操作量 no read mine
        int Lack = System.Math.Abs(MaxDigit - subtrahend.Length);
        //借位
        int jiewei = 0;
        //需要返回数据的长度
        int returnIndex = MaxLenth - 1;
        for (int j = MaxLenth - 1; j >= 0; j--)
        {
            int bighunmber_cal = 0;
            int minvalue_cal = 0;
            if (MaxDigit < MaxLenth)
            {
                if (j - Lack >= 0)
                    bighunmber_cal = UtilTools.charNumber[bignum[j - Lack]];
            }
            else
            {
                bighunmber_cal = UtilTools.charNumber[bignum[j]];
            }

            if (subtrahend.Length < MaxLenth)
            {
                if (j - Lack >= 0)
                    minvalue_cal = UtilTools.charNumber[subtrahend[j - Lack]];
            }
            else
            {
                minvalue_cal = UtilTools.charNumber[subtrahend[j]];
            }

            int temp_Cal = bighunmber_cal - minvalue_cal - jiewei;
            jiewei = 0;
            if (temp_Cal < 0)
            {
                temp_Cal = temp_Cal + 10;
                jiewei = 1;
            }
            cal[returnIndex] = UtilTools.numberChar[temp_Cal];
            returnIndex--;
        }
        // Leading zeros are stripped as in Sub(BigNumber), keeping at least one digit.
        int fenzhutouquzero = 0;
        for (int i = 0; i < cal.Length; i++)
        {
            if (cal[i] != '0')
            {
                break;
            }
            fenzhutouquzero += 1;
        }
        if (fenzhutouquzero > 0)
        {
            if (cal.Length - fenzhutouquzero == 0)
            {
                fenzhutouquzero--;
                if (fenzhutouquzero < 0) fenzhutouquzero = 0;
            }
            char[] bignumNew1 = new char[cal.Length - fenzhutouquzero];
            for (int i = cal.Length - 1; i >= fenzhutouquzero; i--)
            {
                bignumNew1[i - fenzhutouquzero] = cal[i];
            }
            cal = bignumNew1;

        }


        bignum = cal;
        bPositive = outbPositive;
        MaxDigit = bignum.Length;
        UpdateShortUnit();
    }

    /// <summary>
    /// Converts the string to a char array and defers to Sub(char[]), so the string is read as a
    /// plain signed integer.
    /// </summary>
    public void Sub(string num)
    {
        Sub(num.ToCharArray());
    }

    /// <summary>
    /// Multiplies this object by multiplicand in place by schoolbook long multiplication. For each
    /// digit of multiplicand, from the right, the partial product of bignum and that digit is built
    /// in the static calculate buffer, shifted by the digit's position, and added into
    /// returnValueTemp. returnValueTemp has room for MaxDigit + multiplicand.Length digits, the
    /// most a product can have. The result is positive exactly when both signs match.
    /// </summary>
    public void Mut(BigNumber multiplicand)//乘 multiply
    {
        bool posratio = bPositive == multiplicand.bPositive;
        //计算后得出的最大长度  caculate the max len of retval
        int returnlen = MaxDigit + multiplicand.Length;
        char[] returnValueTemp = new char[returnlen];

        int arraylen = 0;
        for (int i = 0; i <= multiplicand.Length - 1; i++)
        {
            //计算存储值的队尾下标 caculatetion
            int CalSavaLastIndex = calculate.Length - i - 1;
            //进位
            int jinwei = 0;
            //计算值的长度count the value len
            int CalRetLen = 0;
            for (int j = bignum.Length - 1; j >= 0; j--)
            {
                // Each step multiplies one digit and adds the carry; the units digit stays, and
                // the tens become the next carry, which is at most 8 (9 × 9 + 8 = 89).
                int Lastvalue = UtilTools.charNumber[bignum[j]] * UtilTools.charNumber[multiplicand.bignum[multiplicand.Length - i - 1]] + jinwei;
                jinwei = 0;

                if (Lastvalue >= 10)
                {

                    int ntemp = Lastvalue;
                    Lastvalue = Lastvalue % 10;//取余
                    jinwei = ntemp / 10;//得出整数部分
                }

                calculate[CalSavaLastIndex] = UtilTools.numberChar[Lastvalue];
                CalSavaLastIndex--;
                CalRetLen++;
            }

            if (jinwei > 0)
            {
                calculate[CalSavaLastIndex] = UtilTools.numberChar[jinwei];
                CalRetLen++;
            }

            // These zeros fill the slots to the right of the partial product, and CalRetLen ends
            // up counting the partial product's digits plus the shift.
            for (int j = calculate.Length - 1; j > calculate.Length - i - 1; j--)
            {
                calculate[j] = '0';
                CalRetLen++;
            }
            //把乘出来的值加到总返回的值中 add prints to returns
            if (arraylen == 0)
            {
                // The first partial product is copied straight into the right end of
                // returnValueTemp; the slots to its left keep the default char, value 0.
                int tempNum = returnlen - 1;
                for (int j = calculate.Length - 1; j >= 128 - CalRetLen; j--)
                {
                    returnValueTemp[tempNum] = calculate[j];
                    tempNum--;
                }

                arraylen = CalRetLen;

            }
            else
            {
                // Later partial products are added column by column from the right. A slot still
                // holding the default char (value 0, not '0') is read as digit 0, which is why
                // these tests compare with 0 rather than '0'.
                int Lentemp = System.Math.Max(arraylen, CalRetLen);//用作计算 using caculatetion

                int jinweiflag = 0;
                int ReturnValueLastIndex = returnlen - 1;
                for (int j = 0; j <= Lentemp - 1; j++)
                {
                    int ReturnValueTempstatus = 0;
                    int Calstatus = 0;
                    if (returnValueTemp[returnValueTemp.Length - 1 - j] != 0)
                    {
                        ReturnValueTempstatus = UtilTools.charNumber[returnValueTemp[returnValueTemp.Length - 1 - j]];
                    }

                    if (calculate[128 - 1 - j] != 0)
                    {
                        Calstatus = UtilTools.charNumber[calculate[128 - 1 - j]];
                    }
                    // Example 12 × 34: the first pass leaves "48" at the right end, and the second
                    // builds "36" shifted to "360". The column sums 8 + 0, 4 + 6 and 0 + 3 + 1
                    // then give "408", and the top slot is never written.
                    int temp_Cal = ReturnValueTempstatus + Calstatus + jinweiflag;
                    jinweiflag = 0;
                    if (temp_Cal >= 10)
                    {
                        jinweiflag = 1;
                        temp_Cal -= 10;
                    }
                    returnValueTemp[ReturnValueLastIndex] = UtilTools.numberChar[temp_Cal];
                    ReturnValueLastIndex--;
                }

                if (jinweiflag > 0)
                {
                    returnValueTemp[ReturnValueLastIndex] = UtilTools.numberChar[jinweiflag];
                }

            }




        }
        // If the top slot of returnValueTemp was never written, the product has one digit fewer
        // than the room reserved and that slot is dropped, as when 12 × 34 leaves "408" in four
        // slots.
        if (returnValueTemp[0] == 0)
        {
            bignum = new char[returnValueTemp.Length - 1];
            int jindex = bignum.Length - 1;
            for (int k = returnValueTemp.Length - 1; k > 0; k--)
            {
                bignum[jindex] = returnValueTemp[k];
                jindex -= 1;
            }
        }
        else
        {
            bignum = returnValueTemp;
        }
        // A zero product holds a '0' for each digit; it becomes a single positive "0".
        if (bignum[0] == '0')
        {
            bignum = new char[] { '0' };
            posratio = true;
        }
        bPositive = posratio;
        MaxDigit = bignum.Length;
        UpdateShortUnit();
    }

    /// <summary>
    /// The same multiplication as Mut(BigNumber), taking a digit array with an optional leading
    /// '-'. The '-' is removed into a new array before any digit is read, and the result is
    /// negative exactly when the signs differ.
    /// </summary>
    public void Mut(char[] multiplicand)//乘 multiply
    {
        bool posratio = true;
        bool multiplicand_bPositive = true;
        if (multiplicand[0] == '-')
        {
            multiplicand_bPositive = false;
            char[] newMulnum = multiplicand;
            multiplicand = new char[multiplicand.Length - 1];
            int index = multiplicand.Length - 1;
            for (int i = newMulnum.Length - 1; i >= 1; i--)
            {
                multiplicand[index] = newMulnum[i];
                index -= 1;
            }
        }

        if (multiplicand_bPositive != bPositive)
        {
            posratio = false;
        }
        //计算后得出的最大长度  caculate the max len of retval
        int returnlen = MaxDigit + multiplicand.Length;
        char[] returnValueTemp = new char[returnlen];

        int arraylen = 0;
        // The same partial-product loop as in Mut(BigNumber), reading digits from the array
        // instead of another object.
        for (int i = 0; i <= multiplicand.Length - 1; i++)
        {
            //计算存储值的队尾下标 caculatetion
            int CalSavaLastIndex = calculate.Length - i - 1;
            //进位
            int jinwei = 0;
            //计算值的长度count the value len
            int CalRetLen = 0;
            for (int j = bignum.Length - 1; j >= 0; j--)
            {
                int Lastvalue = UtilTools.charNumber[bignum[j]] * UtilTools.charNumber[multiplicand[multiplicand.Length - i - 1]] + jinwei;
                jinwei = 0;

                if (Lastvalue >= 10)
                {

                    int ntemp = Lastvalue;
                    Lastvalue = Lastvalue % 10;//取余
                    jinwei = ntemp / 10;//得出整数部分
                }

                calculate[CalSavaLastIndex] = UtilTools.numberChar[Lastvalue];
                CalSavaLastIndex--;
                CalRetLen++;
            }

            if (jinwei > 0)
            {
                calculate[CalSavaLastIndex] = UtilTools.numberChar[jinwei];
                CalRetLen++;
            }

            for (int j = calculate.Length - 1; j > calculate.Length - i - 1; j--)
            {
                calculate[j] = '0';
                CalRetLen++;
            }
            //把乘出来的值加到总返回的值中 add prints to returns
            if (arraylen == 0)
            {
                int tempNum = returnlen - 1;
                for (int j = calculate.Length - 1; j >= 128 - CalRetLen; j--)
                {
                    returnValueTemp[tempNum] = calculate[j];
                    tempNum--;
                }

                arraylen = CalRetLen;

            }
            else
            {
                int Lentemp = System.Math.Max(arraylen, CalRetLen);//用作计算 using caculatetion

                int jinweiflag = 0;
                int ReturnValueLastIndex = returnlen - 1;
                for (int j = 0; j <= Lentemp - 1; j++)
                {
                    int ReturnValueTempstatus = 0;
                    int Calstatus = 0;
                    if (returnValueTemp[returnValueTemp.Length - 1 - j] != 0)
                    {
                        ReturnValueTempstatus = UtilTools.charNumber[returnValueTemp[returnValueTemp.Length - 1 - j]];
                    }

                    if (calculate[128 - 1 - j] != 0)
                    {
                        Calstatus = UtilTools.charNumber[calculate[128 - 1 - j]];
                    }
                    int temp_Cal = ReturnValueTempstatus + Calstatus + jinweiflag;
                    jinweiflag = 0;
                    if (temp_Cal >= 10)
                    {
                        jinweiflag = 1;
                        temp_Cal -= 10;
                    }
                    returnValueTemp[ReturnValueLastIndex] = UtilTools.numberChar[temp_Cal];
                    ReturnValueLastIndex--;
                }

                if (jinweiflag > 0)
                {
                    returnValueTemp[ReturnValueLastIndex] = UtilTools.numberChar[jinweiflag];
                }
            }
        }
        if (returnValueTemp[0] == 0)
        {
            bignum = new char[returnValueTemp.Length - 1];
            int jindex = bignum.Length - 1;
            for (int k = returnValueTemp.Length - 1; k > 0; k--)
            {
                bignum[jindex] = returnValueTemp[k];
                jindex -= 1;
            }

        }
        else
        {
            bignum = returnValueTemp;
        }
        // A zero product holds a '0' for each digit; it becomes a single positive "0".
        if (bignum[0] == '0')
        {
            bignum = new char[] { '0' };
            posratio = true;
        }
        bPositive = posratio;
        MaxDigit = bignum.Length;
        UpdateShortUnit();
    }

    public void Mut(string multiplicand)
    {
        // Converts the string to a char array and defers to Mut(char[]).
        Mut(multiplicand.ToCharArray());
    }

    /// <summary>
    /// Divides this object by divisor in place by long division, keeping the integer quotient in
    /// bignum. With saveDecimalnum set and a nonzero remainder, up to 5 further quotient digits go
    /// into decimalnum. The running remainder sits right-aligned at the end of the static calculate
    /// buffer; each dividend digit is brought into slot 127, one quotient digit is chosen, and the
    /// remainder moves one slot left. A one-argument call binds to the float-returning Des under C#
    /// overload resolution, so this one runs only when the bool is passed.
    /// </summary>
    public void Des(BigNumber divisor, bool saveDecimalnum = false)//除 divide
    {
        bool posratio = bPositive == divisor.bPositive;
        // Decimals of an earlier division are dropped; only this one's are kept.
        decimalnum = null;

        // Holds one quotient digit per dividend digit, most significant first; leading zeros are
        // stripped at the end.
        char[] returnValueTemp = new char[MaxDigit];
        //与除数相等时，返回1
        if (CompareOther(divisor.bignum) == 0)
        {
            bignum = new char[1];
            bignum[0] = '1';
            bPositive = posratio;
            MaxDigit = bignum.Length;
            UpdateShortUnit();
            return;
        }

        // Deucler_place counts the remainder's digits, which occupy calculate[128 - Deucler_place]
        // through calculate[127].
        int Deucler_place = 0;
        for (int i = 0; i < MaxDigit; i++)
        {
            Deucler_place++;
            calculate[127] = bignum[i];
            // While the remainder has fewer digits than divisor it is smaller than divisor, so the
            // quotient digit is '0' and the next digit is brought down.
            if (Deucler_place < divisor.Length)
            {
                returnValueTemp[i] = '0';
            }
            else
            {
                bool beDeuclerBig = false;
                bool beDeuclerEquel = false;
                // With equal lengths the digit characters are compared from the most significant
                // one; '0' to '9' sort in numeric order, so comparing characters decides the
                // magnitude. A longer remainder is taken as the larger one.
                if (Deucler_place == divisor.Length)
                {
                    bool beeDeuclersmall = false;
                    for (int j = 0; j < Deucler_place; j++)
                    {
                        if (calculate[128 - Deucler_place + j] > divisor.bignum[j])
                        {
                            beDeuclerBig = true;
                            break;
                        }
                        else if (calculate[128 - Deucler_place + j] < divisor.bignum[j])
                        {
                            beeDeuclersmall = true;
                            break;
                        }
                    }

                    if (!beDeuclerBig && !beeDeuclersmall)
                    {
                        beDeuclerEquel = true;
                    }
                }
                else
                {
                    beDeuclerBig = true;
                }

                if (beDeuclerBig)
                {
                    char[] CalValue = new char[divisor.Length + 1];
                    int lastindex = divisor.Length + 1;
                    // Tries quotient digits from 9 down, and the first j whose product divisor × j
                    // does not exceed the remainder becomes the quotient digit. The product goes
                    // right-aligned into CalValue, and lastindex becomes its digit count:
                    // divisor.Length + 1 with a carry out of the top, otherwise divisor.Length,
                    // which leaves CalValue[0] unused.
                    for (int j = 9; j >= 0; j--)
                    {
                        int jinwei = 0;
                        lastindex = divisor.Length + 1;
                        //乘法
                        //短数 X 1~9
                        for (int k = 0; k <= divisor.Length - 1; k++)
                        {
                            // divisor × j is computed digit by digit from the right, with the tens
                            // carried on as in Mut.
                            int temp = UtilTools.charNumber[divisor.bignum[divisor.Length - 1 - k]] * j + jinwei;
                            //记录到数组并归0
                            jinwei = 0;
                            //大于等于10进位
                            if (temp >= 10)
                            {
                                int ntemp = temp;
                                temp = temp % 10;//取余
                                jinwei = ntemp / 10;//得出整数部分
                            }

                            CalValue[lastindex - 1 - k] = UtilTools.numberChar[temp];
                        }

                        if (jinwei > 0)
                        {
                            CalValue[0] = UtilTools.numberChar[jinwei];
                        }
                        else
                        {
                            lastindex -= 1;
                        }

                        //比较减数大小
                        //这两个变量使用，统一返回结果
                        bool isminuee = false;
                        bool isequel = false;
                        if (Deucler_place > lastindex)
                        {
                            isminuee = true;
                        }
                        else if (Deucler_place == lastindex)
                        {
                            bool issub = false;
                            for (int k = 0; k < Deucler_place; k++)
                            {
                                // The comparison starts at CalValue.Length - lastindex, so an
                                // unused CalValue[0] is not read.
                                if (calculate[128 - Deucler_place + k] > CalValue[CalValue.Length - lastindex + k])
                                {
                                    isminuee = true;
                                    break;
                                }
                                else if (calculate[128 - Deucler_place + k] < CalValue[CalValue.Length - lastindex + k])
                                {
                                    issub = true;
                                    break;
                                }
                            }

                            if (!issub && !isminuee)
                            {
                                isequel = true;
                            }
                        }

                        if (isminuee || isequel)
                        {
                            returnValueTemp[i] = UtilTools.numberChar[j];
                            // An exact fit clears the remainder's digits to '0' and resets its
                            // count to 0.
                            if (isequel)
                            {
                                for (int k = 0; k < Deucler_place; k++)
                                {
                                    calculate[127 - k] = '0';
                                }
                                Deucler_place = 0;
                                break;
                            }
                            //减法
                            int jiewei = 0;
                            // Otherwise the product is subtracted from the remainder's last
                            // lastindex digits in place; cl_Log is counted back from slot 127 and
                            // ny_Log back from the end of CalValue.
                            for (int k = 0; k < lastindex; k++)
                            {
                                int cl_Log = UtilTools.charNumber[calculate[127 - k]];
                                int ny_Log = UtilTools.charNumber[CalValue[CalValue.Length - 1 - k]];

                                int temp = cl_Log - ny_Log - jiewei;
                                jiewei = 0;
                                if (temp < 0)
                                {
                                    temp += 10;
                                    jiewei = 1;
                                }

                                calculate[127 - k] = UtilTools.numberChar[temp];
                            }

                            if (jiewei > 0 && UtilTools.charNumber[calculate[128 - Deucler_place]] - jiewei <= 0)
                            {
                                Deucler_place -= 1;
                            }
                            break;
                        }
                    }
                }
                else
                {
                    // A remainder of the same length and digits as divisor gives quotient digit 1
                    // and a zero remainder; a same-length smaller one gives 0.
                    if (beDeuclerEquel)
                    {
                        returnValueTemp[i] = '1';
                        Deucler_place = 0;
                    }
                    else
                    {
                        returnValueTemp[i] = '0';
                    }
                }
            }
            // Moves the remainder one slot left, freeing slot 127 for the next digit, and drops
            // its leading zeros from the count. Only zeros contiguous from the top are counted:
            // once a nonzero digit is passed, Deucler_placeNew no longer equals Deucler_place - j.
            int Deucler_placeNew = Deucler_place;
            int Deucler_placeNew_zito = 0;
            for (int j = 0; j < Deucler_place; j++)
            {
                if (Deucler_placeNew == Deucler_place - j && calculate[128 - Deucler_place + j] == '0')
                {
                    Deucler_placeNew--;
                    Deucler_placeNew_zito++;
                }
                calculate[128 - Deucler_place + j - 1] = calculate[128 - Deucler_place + j];
            }

            Deucler_place -= Deucler_placeNew_zito;
        }

        //记录小数
        if (saveDecimalnum && Deucler_place > 0)
        {
            // Each further quotient digit brings down a '0', up to 5 of them, stopping as soon as
            // the remainder is 0. Example 10 / 4: the integer pass gives quotient digits "02" with
            // remainder 2; bringing down a 0 makes 20, which 4 × 5 matches exactly, so decimalnum
            // gets "5" and the loop stops.
            decimalnum = new char[5];
            for (int i = 0; i < 5; i++)
            {
                if (Deucler_place == 0)
                {
                    break;
                }
                Deucler_place++;
                calculate[127] = '0';
                if (Deucler_place < divisor.Length)
                {
                    decimalnum[i] = '0';
                }
                else
                {
                    bool beDeuclerBig = false;
                    bool beDeuclerEquel = false;
                    if (Deucler_place == divisor.Length)
                    {
                        bool beeDeuclersmall = false;
                        for (int j = 0; j < Deucler_place; j++)
                        {
                            if (calculate[128 - Deucler_place + j] > divisor.bignum[j])
                            {
                                beDeuclerBig = true;
                                break;
                            }
                            else if (calculate[128 - Deucler_place + j] < divisor.bignum[j])
                            {
                                beeDeuclersmall = true;
                                break;
                            }
                        }

                        if (!beDeuclerBig && !beeDeuclersmall)
                        {
                            beDeuclerEquel = true;
                        }
                    }
                    else
                    {
                        beDeuclerBig = true;
                    }

                    if (beDeuclerBig)
                    {
                        char[] CalValue = new char[divisor.Length + 1];
                        int lastindex = divisor.Length + 1;
                        for (int j = 9; j >= 0; j--)
                        {
                            int jinwei = 0;
                            lastindex = divisor.Length + 1;
                            //乘法
                            //短数 X 1~9
                            for (int k = 0; k <= divisor.Length - 1; k++)
                            {
                                int temp = UtilTools.charNumber[divisor.bignum[divisor.Length - 1 - k]] * j + jinwei;
                                //记录到数组并归0
                                jinwei = 0;
                                //大于等于10进位
                                if (temp >= 10)
                                {
                                    int ntemp = temp;
                                    temp = temp % 10;//取余
                                    jinwei = ntemp / 10;//得出整数部分
                                }

                                CalValue[lastindex - 1 - k] = UtilTools.numberChar[temp];
                            }

                            if (jinwei > 0)
                            {
                                CalValue[0] = UtilTools.numberChar[jinwei];
                            }
                            else
                            {
                                lastindex -= 1;
                            }

                            //比较减数大小
                            //这两个变量使用，统一返回结果
                            bool isminuee = false;
                            bool isequel = false;
                            if (Deucler_place > lastindex)
                            {
                                isminuee = true;
                            }
                            else if (Deucler_place == lastindex)
                            {
                                bool issub = false;
                                for (int k = 0; k < Deucler_place; k++)
                                {
                                    if (calculate[128 - Deucler_place + k] > CalValue[CalValue.Length - lastindex + k])
                                    {
                                        isminuee = true;
                                        break;
                                    }
                                    else if (calculate[128 - Deucler_place + k] < CalValue[CalValue.Length - lastindex + k])
                                    {
                                        issub = true;
                                        break;
                                    }
                                }

                                if (!issub && !isminuee)
                                {
                                    isequel = true;
                                }
                            }

                            if (isminuee || isequel)
                            {
                                // The digit is chosen as in the integer part, but it goes into
                                // decimalnum[i].
                                decimalnum[i] = UtilTools.numberChar[j];
                                if (isequel)
                                {
                                    for (int k = 0; k < Deucler_place; k++)
                                    {
                                        calculate[127 - k] = '0';
                                    }
                                    Deucler_place = 0;
                                    break;
                                }
                                //减法
                                int jiewei = 0;
                                for (int k = 0; k < lastindex; k++)
                                {
                                    int cl_Log = UtilTools.charNumber[calculate[127 - k]];
                                    int ny_Log = UtilTools.charNumber[CalValue[CalValue.Length - 1 - k]];

                                    int temp = cl_Log - ny_Log - jiewei;
                                    jiewei = 0;
                                    if (temp < 0)
                                    {
                                        temp += 10;
                                        jiewei = 1;
                                    }

                                    calculate[127 - k] = UtilTools.numberChar[temp];
                                }

                                if (jiewei > 0 && UtilTools.charNumber[calculate[128 - Deucler_place]] - jiewei <= 0)
                                {
                                    Deucler_place -= 1;
                                }
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (beDeuclerEquel)
                        {
                            decimalnum[i] = '1';
                            Deucler_place = 0;
                        }
                        else
                        {
                            decimalnum[i] = '0';
                        }
                    }
                }
                int Deucler_placeNew = Deucler_place;
                int Deucler_placeNew_zito = 0;
                for (int j = 0; j < Deucler_place; j++)
                {
                    if (Deucler_placeNew == Deucler_place - j && calculate[128 - Deucler_place + j] == '0')
                    {
                        Deucler_placeNew--;
                        Deucler_placeNew_zito++;
                    }
                    calculate[128 - Deucler_place + j - 1] = calculate[128 - Deucler_place + j];
                }

                Deucler_place -= Deucler_placeNew_zito;
            }

            // Slots never written keep the default char (value 0) and are trimmed from the end; a
            // computed '0' digit stops the trimming and is kept.
            int decimalnumtouquzero = 0;
            for (int i = decimalnum.Length - 1; i >= 0; i--)
            {
                if (decimalnum[i] != 0)
                {
                    break;
                }
                decimalnumtouquzero += 1;
            }
            if (decimalnumtouquzero > 0)
            {
                char[] decimalnumNew1 = new char[decimalnum.Length - decimalnumtouquzero];
                for (int i = 0; i < decimalnum.Length - decimalnumtouquzero; i++)
                {
                    decimalnumNew1[i] = decimalnum[i];
                }
                decimalnum = decimalnumNew1;
            }
        }

        // Leading '0' quotient digits are counted from the front, and slots still holding value 0
        // from the back. What lies between becomes bignum, or a single '0' when nothing does. In
        // the 10 / 4 example "02" becomes "2", which PrintString(2) shows together with decimalnum
        // as "2.5".
        int tempZeroNumber = 0;
        for (int i = 0; i < returnValueTemp.Length; i++)
        {
            if (returnValueTemp[i] != '0')
                break;
            tempZeroNumber += 1;
        }

        int tempZeroNumber1 = 0;
        for (int j = returnValueTemp.Length - 1; j >= 0; j--)
        {
            if (returnValueTemp[j] != 0)
                break;
            tempZeroNumber1 += 1;
        }

        if (tempZeroNumber > 0 || tempZeroNumber1 > 0)
        {
            if (returnValueTemp.Length - tempZeroNumber - tempZeroNumber1 == 0)
            {
                bignum = new char[1];
                bignum[0] = '0';
            }
            else
            {
                bignum = new char[returnValueTemp.Length - tempZeroNumber - tempZeroNumber1];
                int index = 0;
                for (int i = tempZeroNumber; i < tempZeroNumber + bignum.Length; i++)
                {
                    bignum[index] = returnValueTemp[i];
                    index += 1;
                }
            }
        }
        else
        {
            bignum = returnValueTemp;
        }
        // The fraction in decimalnum plays no part in the display fields, since UpdateShortUnit
        // sees only the integer digits.
        bPositive = posratio;
        MaxDigit = bignum.Length;
        UpdateShortUnit();
    }

    /// <summary>
    /// Runs the same long division without changing this object and returns the quotient as a
    /// float. The integer digits go into the static integer buffer and up to 5 fractional digits
    /// into the static decimalnumber buffer, and both are summed by powers of ten. The dividend may
    /// have at most 128 digits, the size of those buffers, and the buffers must already have been
    /// allocated by a string constructor.
    /// </summary>
    public float Des(BigNumber divisor)//除 divide
    {
        bool posratio = bPositive == divisor.bPositive;

        // maxDigitTemp fixes how many quotient digits are read back from integer; slots beyond it
        // may still hold digits from an earlier, longer division.
        int maxDigitTemp = MaxDigit;
        // saveCropnum counts the fractional digits actually produced, so the sum below reads only
        // those.
        int saveCropnum = 0;
        //与除数相等时，返回1
        if (CompareOther(divisor.bignum) == 0)
        {
            // Equal magnitudes return 1, or -1 when the signs differ.
            return posratio ? 1 : -1;
        }

        int Deucler_place = 0;
        // The same digit-by-digit division as in the other Des, with each quotient digit written
        // to integer[i].
        for (int i = 0; i < MaxDigit; i++)
        {
            Deucler_place++;
            calculate[127] = bignum[i];
            if (Deucler_place < divisor.Length)
            {
                integer[i] = '0';
            }
            else
            {
                bool beDeuclerBig = false;
                bool beDeuclerEquel = false;
                if (Deucler_place == divisor.Length)
                {
                    bool beeDeuclersmall = false;
                    for (int j = 0; j < Deucler_place; j++)
                    {
                        if (calculate[128 - Deucler_place + j] > divisor.bignum[j])
                        {
                            beDeuclerBig = true;
                            break;
                        }
                        else if (calculate[128 - Deucler_place + j] < divisor.bignum[j])
                        {
                            beeDeuclersmall = true;
                            break;
                        }
                    }

                    if (!beDeuclerBig && !beeDeuclersmall)
                    {
                        beDeuclerEquel = true;
                    }
                }
                else
                {
                    beDeuclerBig = true;
                }

                if (beDeuclerBig)
                {
                    char[] CalValue = new char[divisor.Length + 1];
                    int lastindex = divisor.Length + 1;
                    for (int j = 9; j >= 0; j--)
                    {
                        int jinwei = 0;
                        lastindex = divisor.Length + 1;
                        //乘法
                        //短数 X 1~9
                        for (int k = 0; k <= divisor.Length - 1; k++)
                        {
                            int temp = UtilTools.charNumber[divisor.bignum[divisor.Length - 1 - k]] * j + jinwei;
                            //记录到数组并归0
                            jinwei = 0;
                            //大于等于10进位
                            if (temp >= 10)
                            {
                                int ntemp = temp;
                                temp = temp % 10;//取余
                                jinwei = ntemp / 10;//得出整数部分
                            }

                            CalValue[lastindex - 1 - k] = UtilTools.numberChar[temp];
                        }

                        if (jinwei > 0)
                        {
                            CalValue[0] = UtilTools.numberChar[jinwei];
                        }
                        else
                        {
                            lastindex -= 1;
                        }

                        //比较减数大小
                        //这两个变量使用，统一返回结果
                        bool isminuee = false;
                        bool isequel = false;
                        if (Deucler_place > lastindex)
                        {
                            isminuee = true;
                        }
                        else if (Deucler_place == lastindex)
                        {
                            bool issub = false;
                            for (int k = 0; k < Deucler_place; k++)
                            {
                                if (calculate[128 - Deucler_place + k] > CalValue[CalValue.Length - lastindex + k])
                                {
                                    isminuee = true;
                                    break;
                                }
                                else if (calculate[128 - Deucler_place + k] < CalValue[CalValue.Length - lastindex + k])
                                {
                                    issub = true;
                                    break;
                                }
                            }

                            if (!issub && !isminuee)
                            {
                                isequel = true;
                            }
                        }

                        if (isminuee || isequel)
                        {
                            // The chosen quotient digit is stored in the static integer buffer
                            // rather than in an array of this object.
                            integer[i] = UtilTools.numberChar[j];
                            if (isequel)
                            {
                                for (int k = 0; k < Deucler_place; k++)
                                {
                                    calculate[127 - k] = '0';
                                }
                                Deucler_place = 0;
                                break;
                            }
                            //减法
                            int jiewei = 0;
                            for (int k = 0; k < lastindex; k++)
                            {
                                int cl_Log = UtilTools.charNumber[calculate[127 - k]];
                                int ny_Log = UtilTools.charNumber[CalValue[CalValue.Length - 1 - k]];

                                int temp = cl_Log - ny_Log - jiewei;
                                jiewei = 0;
                                if (temp < 0)
                                {
                                    temp += 10;
                                    jiewei = 1;
                                }

                                calculate[127 - k] = UtilTools.numberChar[temp];
                            }

                            if (jiewei > 0 && UtilTools.charNumber[calculate[128 - Deucler_place]] - jiewei <= 0)
                            {
                                Deucler_place -= 1;
                            }
                            break;
                        }
                    }
                }
                else
                {
                    if (beDeuclerEquel)
                    {
                        integer[i] = '1';
                        Deucler_place = 0;
                    }
                    else
                    {
                        integer[i] = '0';
                    }
                }
            }
            int Deucler_placeNew = Deucler_place;
            int Deucler_placeNew_zito = 0;
            for (int j = 0; j < Deucler_place; j++)
            {
                if (Deucler_placeNew == Deucler_place - j && calculate[128 - Deucler_place + j] == '0')
                {
                    Deucler_placeNew--;
                    Deucler_placeNew_zito++;
                }
                calculate[128 - Deucler_place + j - 1] = calculate[128 - Deucler_place + j];
            }

            Deucler_place -= Deucler_placeNew_zito;
        }


        // Fractional digits are produced only when a remainder is left, each bringing down a '0'
        // as in the other Des; the loop stops early once the remainder reaches 0.
        if (Deucler_place > 0)
        {
            for (int i = 0; i < 5; i++)
            {
                if (Deucler_place == 0)
                {
                    break;
                }
                saveCropnum += 1;
                Deucler_place++;
                calculate[127] = '0';
                if (Deucler_place < divisor.Length)
                {
                    decimalnumber[i] = '0';
                }
                else
                {
                    bool beDeuclerBig = false;
                    bool beDeuclerEquel = false;
                    if (Deucler_place == divisor.Length)
                    {
                        bool beeDeuclersmall = false;
                        for (int j = 0; j < Deucler_place; j++)
                        {
                            if (calculate[128 - Deucler_place + j] > divisor.bignum[j])
                            {
                                beDeuclerBig = true;
                                break;
                            }
                            else if (calculate[128 - Deucler_place + j] < divisor.bignum[j])
                            {
                                beeDeuclersmall = true;
                                break;
                            }
                        }

                        if (!beDeuclerBig && !beeDeuclersmall)
                        {
                            beDeuclerEquel = true;
                        }
                    }
                    else
                    {
                        beDeuclerBig = true;
                    }

                    if (beDeuclerBig)
                    {
                        char[] CalValue = new char[divisor.Length + 1];
                        int lastindex = divisor.Length + 1;
                        for (int j = 9; j >= 0; j--)
                        {
                            int jinwei = 0;
                            lastindex = divisor.Length + 1;
                            //乘法
                            //短数 X 1~9
                            for (int k = 0; k <= divisor.Length - 1; k++)
                            {
                                int temp = UtilTools.charNumber[divisor.bignum[divisor.Length - 1 - k]] * j + jinwei;
                                //记录到数组并归0
                                jinwei = 0;
                                //大于等于10进位
                                if (temp >= 10)
                                {
                                    int ntemp = temp;
                                    temp = temp % 10;//取余
                                    jinwei = ntemp / 10;//得出整数部分
                                }

                                CalValue[lastindex - 1 - k] = UtilTools.numberChar[temp];
                            }

                            if (jinwei > 0)
                            {
                                CalValue[0] = UtilTools.numberChar[jinwei];
                            }
                            else
                            {
                                lastindex -= 1;
                            }

                            //比较减数大小
                            //这两个变量使用，统一返回结果
                            bool isminuee = false;
                            bool isequel = false;
                            if (Deucler_place > lastindex)
                            {
                                isminuee = true;
                            }
                            else if (Deucler_place == lastindex)
                            {
                                bool issub = false;
                                for (int k = 0; k < Deucler_place; k++)
                                {
                                    if (calculate[128 - Deucler_place + k] > CalValue[CalValue.Length - lastindex + k])
                                    {
                                        isminuee = true;
                                        break;
                                    }
                                    else if (calculate[128 - Deucler_place + k] < CalValue[CalValue.Length - lastindex + k])
                                    {
                                        issub = true;
                                        break;
                                    }
                                }

                                if (!issub && !isminuee)
                                {
                                    isequel = true;
                                }
                            }

                            if (isminuee || isequel)
                            {
                                // Fractional quotient digits go into the static decimalnumber
                                // buffer, at most 5 of them.
                                decimalnumber[i] = UtilTools.numberChar[j];
                                if (isequel)
                                {
                                    for (int k = 0; k < Deucler_place; k++)
                                    {
                                        calculate[127 - k] = '0';
                                    }
                                    Deucler_place = 0;
                                    break;
                                }
                                //减法
                                int jiewei = 0;
                                for (int k = 0; k < lastindex; k++)
                                {
                                    int cl_Log = UtilTools.charNumber[calculate[127 - k]];
                                    int ny_Log = UtilTools.charNumber[CalValue[CalValue.Length - 1 - k]];

                                    int temp = cl_Log - ny_Log - jiewei;
                                    jiewei = 0;
                                    if (temp < 0)
                                    {
                                        temp += 10;
                                        jiewei = 1;
                                    }

                                    calculate[127 - k] = UtilTools.numberChar[temp];
                                }

                                if (jiewei > 0 && UtilTools.charNumber[calculate[128 - Deucler_place]] - jiewei <= 0)
                                {
                                    Deucler_place -= 1;
                                }
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (beDeuclerEquel)
                        {
                            decimalnumber[i] = '1';
                            Deucler_place = 0;
                        }
                        else
                        {
                            decimalnumber[i] = '0';
                        }
                    }
                }
                int Deucler_placeNew = Deucler_place;
                int Deucler_placeNew_zito = 0;
                for (int j = 0; j < Deucler_place; j++)
                {
                    if (Deucler_placeNew == Deucler_place - j && calculate[128 - Deucler_place + j] == '0')
                    {
                        Deucler_placeNew--;
                        Deucler_placeNew_zito++;
                    }
                    calculate[128 - Deucler_place + j - 1] = calculate[128 - Deucler_place + j];
                }

                Deucler_place -= Deucler_placeNew_zito;
            }
        }
        // Leading '0' quotient digits are skipped, and the rest are summed from the last one
        // upward with rising powers of ten; each fractional digit then adds d / 10^k. Example 10 /
        // 4: integer holds "02", giving 2, and decimalnumber holds "5", adding 0.5 for 2.5f. The
        // result is only as exact as a float can hold.
        int tempZeroNumber = 0;
        for (int i = 0; i < maxDigitTemp; i++)
        {
            if (integer[i] != '0')
                break;
            tempZeroNumber += 1;
        }
        float retvalue = 0;
        int jindexshi = 0;
        for (int i = maxDigitTemp - 1; i >= tempZeroNumber; i--)
        {
            retvalue += UtilTools.charNumber[integer[i]] * (float)System.Math.Pow(10, jindexshi);
            jindexshi++;
        }

        // jindexshi restarts at 1, so the first fractional digit counts tenths.
        jindexshi = 1;
        for (int i = 0; i < saveCropnum; i++)
        {
            retvalue += UtilTools.charNumber[decimalnumber[i]] / ((float)System.Math.Pow(10, jindexshi));
            jindexshi++;
        }
        // The sign is applied last: negative when the two signs differ.
        if (!posratio)
        {
            retvalue *= -1;
        }
        return retvalue;
    }

    /// <summary>
    /// Returns true for a negative value and also for the single-digit value "0", so in the forms
    /// the methods here produce it is true for anything not above zero. The sign is checked first,
    /// so a negative flag wins whatever the digits are.
    /// </summary>
    public bool IsLessThanZero()
    {
        if (!bPositive)
        {
            return true;
        }
        if (MaxDigit == 1 && bignum[0] == '0')
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Compares this object's magnitude with a digit array, ignoring both signs and any decimalnum,
    /// and returns 1 when this one is larger, -1 when it is smaller and 0 when they are equal. A
    /// longer array counts as larger, so both sides have to be free of leading zeros for the result
    /// to match their values. Equal lengths are decided by the first differing digit character.
    /// </summary>
    public int CompareOther(char[] other)//大小比较
    {
        if (MaxDigit > other.Length)
            return 1;
        if (MaxDigit < other.Length)
            return -1;
        for (int i = 0; i <= MaxDigit - 1; i++)
        {
            if (bignum[i] > other[i])
                return 1;
            if (bignum[i] < other[i])
                return -1;
        }
        return 0;
    }

    /// <summary>
    /// Signs decide first; with equal signs the magnitudes are compared as in CompareOther, in
    /// reverse order when both are negative.
    /// </summary>
    public int Compare(BigNumber other)//大小比较
    {
        if (bPositive && !other.bPositive)
            return 1;
        if (!bPositive && other.bPositive)
            return -1;
        if (MaxDigit > other.Length)
            return bPositive ? 1 : -1;
        if (MaxDigit < other.Length)
            return bPositive ? -1 : 1;
        // With equal lengths the first differing digit character decides, and the answer is
        // reversed for negatives, e.g. -12 against -15 returns 1.
        for (int i = 0; i <= MaxDigit - 1; i++)
        {
            if (bignum[i] > other.bignum[i])
                return bPositive ? 1 : -1;
            if (bignum[i] < other.bignum[i])
                return bPositive ? -1 : 1;
        }
        return 0;
    }

    /// <summary>
    /// Renders the number as text. Type 1 gives the abbreviated form from the display fields set by
    /// UpdateShortUnit, type 2 the full digit string with decimalnum appended after a '.', and any
    /// other type an empty string. Both forms start with '-' when bPositive is false.
    /// </summary>
    public string PrintString(int type = 1)//获取当前长整数的字符串值
    {
        //缩写
        if (type == 1)
        {
            // Each display digit is turned into text through UtilTools.numberStr, and the digit
            // count in unit into a word through UtilTools.num2Unit, which has to hold the current
            // unit value.
            string ones = UtilTools.numberStr[ones_place];
            string unitword = UtilTools.num2Unit[unit];

            // Leading '0's of the three-digit group are left out, but a '0' in the tens place is
            // printed when hundreds is nonzero. The single decimal digit appears only when it
            // isn't '0': "1234560000" prints as "1.2" followed by the word for 9, and "3000" as
            // "3" followed by the word for 3.
            if (hundreds_place == '0')
            {
                if (tens_place == '0')
                {
                    if (decimal_place == '0')
                    {
                        if (!bPositive)
                        {
                            return BetterString.Builder("-", ones, unitword);
                        }
                        else
                        {
                            return BetterString.Builder(ones, unitword);
                        }
                    }
                    else
                    {
                        string decimals = UtilTools.numberStr[decimal_place];
                        if (!bPositive)
                        {
                            return BetterString.Builder("-", ones, ".", decimals, unitword);
                        }
                        else
                        {
                            return BetterString.Builder(ones, ".", decimals, unitword);
                        }
                    }
                }
                else
                {
                    string tens = UtilTools.numberStr[tens_place];
                    if (decimal_place == '0')
                    {
                        if (!bPositive)
                        {
                            return BetterString.Builder("-", tens, ones, unitword);
                        }
                        else
                        {
                            return BetterString.Builder(tens, ones, unitword);
                        }
                    }
                    else
                    {
                        string decimals = UtilTools.numberStr[decimal_place];
                        if (!bPositive)
                        {
                            return BetterString.Builder("-", tens, ones, ".", decimals, unitword);
                        }
                        else
                        {
                            return BetterString.Builder(tens, ones, ".", decimals, unitword);
                        }
                    }
                }
            }
            else
            {
                string hundreds = UtilTools.numberStr[hundreds_place];
                string tens = UtilTools.numberStr[tens_place];
                if (decimal_place == '0')
                {
                    if (!bPositive)
                    {
                        return BetterString.Builder("-", hundreds, tens, ones, unitword);
                    }
                    else
                    {
                        return BetterString.Builder(hundreds, tens, ones, unitword);
                    }
                }
                else
                {
                    string decimals = UtilTools.numberStr[decimal_place];
                    if (!bPositive)
                    {
                        return BetterString.Builder("-", hundreds, tens, ones, ".", decimals, unitword);
                    }
                    else
                    {
                        return BetterString.Builder(hundreds, tens, ones, ".", decimals, unitword);
                    }
                }
            }
        }//全位
        else if (type == 2)
        {
            // The digits are printed as stored. decimalnum is set by the two-argument Des and by
            // Copy, and the other arithmetic methods do not change it.
            string bigNumber = new string(bignum);
            string decimals = "";
            string pointer = "";
            if (decimalnum != null && decimalnum.Length > 0)
            {
                pointer = ".";
                decimals = new string(decimalnum);
            }

            if (!bPositive)
            {
                return BetterString.Builder("-", bigNumber, pointer, decimals);
            }
            else
            {
                return BetterString.Builder(bigNumber, pointer, decimals);
            }
        }
        return "";
    }

    /// <summary>
    /// Scratch buffers of 128 chars shared by every instance and allocated by the constructors.
    /// calculate holds the smaller operand in Sub(BigNumber), the partial products in Mut, and the
    /// running remainder in both Des overloads. Because they are static, each operation overwrites
    /// whatever the previous one left there.
    /// </summary>
    private static char[] calculate;
    /// <summary>
    /// integer and decimalnumber receive the quotient digits of the float-returning Des, which
    /// reads them back before returning; only the string constructors allocate them.
    /// </summary>
    private static char[] integer;
    private static char[] decimalnumber;
}
