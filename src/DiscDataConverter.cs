/*
 * Converts discount data between three forms: the semicolon-separated text kept in the DISC_COND,
 * DISC_VALUE, DISC_TIME and DISC_DATE fields, typed objects (DiscCondition, DiscValue, DiscTime,
 * DiscDate), and display strings. Field text is split into clauses, and each clause is parsed into
 * its typed object. The ...ToField methods write the same syntax back, and the ...ToInfoString
 * methods render text for display only. Conditions go through a recursive-descent parser held in
 * one static instance, which reads typed parts such as S(10,20) joined by & and |; its cursor is
 * reset on every call. The other fields are handled by direct string splitting and exact-format
 * number and time/date parsing. Failures surface as DiscDataConverterException carrying a
 * resource-string message; parser messages end with the 1-based position of the symbol at fault.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using QuaneRen.Globals.Units;
using System.Globalization;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Осуществляет конвертацию информации о скидке между различными представлениями.
    /// </summary>
    public class DiscDataConverter
    {
        #region Разбор полей информации о скидке на клаузулы

        /// <summary>
        /// Разбивает содержимое поля DISC_COND на клаузулы.
        /// </summary>
        /// <param name="field">Поле DISC_COND.</param>
        /// <returns>Коллекция клаузул из поля DISC_COND.</returns>
        public static string[] SplitConditionFieldToClauses(string field)
        {
            // The split is on every ';' and keeps empty entries, so "S(1,2);;R(5)" yields three
            // clauses with an empty middle one. A null, empty or whitespace-only field yields an
            // empty array rather than one empty clause. The list is only a staging container for
            // the result.
            List<string> result = new List<string>();

            // Trim is used only for the emptiness test. The untrimmed field is what gets split, so
            // leading and trailing spaces stay in the first and last clause; this does not disturb
            // the parsers, which trim their own input.
            if (field != null && field.Trim().Length != 0)
            {
                string[] clauses = field.Split(';');
                result.AddRange(clauses);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Разбивает содержимое поля DISC_VALUE на клаузулы.
        /// </summary>
        /// <param name="field">Поле DISC_VALUE.</param>
        /// <returns>Коллекция клаузул из поля DISC_VALUE.</returns>
        public static string[] SplitValueFieldToClauses(string field)
        {
            // Same rules as the condition splitter. For example, "%10;$50" gives ["%10", "$50"],
            // null or blank text gives an empty array, and adjacent separators produce empty
            // clauses.
            List<string> result = new List<string>();

            if (field != null && field.Trim().Length != 0)
            {
                string[] clauses = field.Split(';');
                result.AddRange(clauses);
            }

            return result.ToArray();
        }

        #endregion

        #region Сборка полей информации о скидке из клаузул

        /// <summary>
        /// Собирает значение поля DISC_COND из простых условных клаузул.
        /// </summary>
        /// <param name="clauses">Коллекция простых условных клаузул.</param>
        /// <returns>Значение поля DISC_COND.</returns>
        public static string AssembleConditionaFieldFromClauses(string[] clauses)
        {
            // Each clause gets a trailing ';', then the final one is dropped. So ["a", "b"]
            // becomes "a;b;" and then "a;b", which is the inverse of SplitConditionFieldToClauses
            // for any non-empty field.
            string conditionField = string.Empty;
            foreach (string clause in clauses)
            {
                conditionField += clause + ';';
            }

            // The last ';' is always the one appended after the final clause, even when a clause
            // itself contains ';', because it is the very last character. An empty array leaves
            // the text empty, LastIndexOf returns -1, and "" is returned unchanged.
            int lastSeparatorPosition = conditionField.LastIndexOf(';');
            if (lastSeparatorPosition >= 0)
            {
                // Remove deletes just that one separator. A single empty clause becomes ";" and
                // then "", so it round-trips with the splitter's treatment of a blank field.
                return conditionField.Remove(lastSeparatorPosition, 1);
            }

            return conditionField;
        }

        /// <summary>
        /// Собирает значение поля DISC_VALUE из простых условных клаузул.
        /// </summary>
        /// <param name="clauses">Коллекция простых условных клаузул.</param>
        /// <returns>Значение поля DISC_VALUE.</returns>
        public static string AssembleValueFieldFromClauses(string[] clauses)
        {
            // Same join-and-trim logic as the condition assembler: ["%10", "$50"] gives "%10;$50",
            // and an empty array gives "".
            string valueField = string.Empty;
            foreach (string clause in clauses)
            {
                valueField += clause + ';';
            }

            int lastSeparatorPosition = valueField.LastIndexOf(';');
            if (lastSeparatorPosition >= 0)
            {
                return valueField.Remove(lastSeparatorPosition, 1);
            }

            return valueField;
        }

        #endregion

        #region Парсинг полей информации о скидке

        /// <summary>
        /// Парсит условие скидки.
        /// </summary>
        /// <param name="condition">Строковое представление условия скидки.</param>
        /// <returns>Информация об условии скидки.</returns>
        public static DiscCondition ParseCondition(string condition)
        {
            // All calls share the one static parser, whose Parse resets its expression and cursor
            // first. Grammar errors raise DiscConditionParserException, including unknown type
            // prefixes, which the parser has already rewrapped. They are rewrapped again here,
            // with the message and inner exception kept, so callers only handle
            // DiscDataConverterException.
            try
            {
                return discConditionParser.Parse(condition);
            }
            catch (DiscConditionParserException exception)
            {
                throw new DiscDataConverterException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Парсит значение скидки.
        /// </summary>
        /// <param name="value">Строковое представление значения скидки.</param>
        /// <returns>Информация о значении скидки.</returns>
        public static DiscValue ParseValue(string value)
        {
            // A blank value is an error here (resource 2953). The time and date parsers instead
            // return a default object for blank input.
            if (value == null || value.Trim() == string.Empty)
            {
                string message = DomainResourceManager.GetString(2953);
                throw new DiscDataConverterException(message);
            }

            string discValue = value.Trim();

            // The prefix helper throws unless the first character is '$', '%', 'L' or 'A', and
            // then returns that single character as a string.
            string typePrefix = GetDiscValueTypePrefix(discValue);

            DiscValueType valueType;

            // This mapping is mirrored in ValueToValueField, so changing one side breaks the round
            // trip unless the other changes too. For example, "%15" becomes PercentageDisc with
            // 15, and "A200" becomes SuperAbsoluteDisc with 200.
            switch (typePrefix)
            {
                case "$":
                    valueType = DiscValueType.AbsoluteDisc;
                    break;
                case "%":
                    valueType = DiscValueType.PercentageDisc;
                    break;
                case "L":
                    valueType = DiscValueType.SpecialPrcLevel;
                    break;
                case "A":
                    valueType = DiscValueType.SuperAbsoluteDisc;
                    break;
                default:
                    string message = DomainResourceManager.GetString(2961);
                    throw new DiscDataConverterException(message);
            }

            // Replace strips every occurrence of the prefix character, not only the leading one.
            // The rest must be an unsigned integer: "%15" leaves "15", while "%-5" or "%1.5" fail
            // in GetDiscValueBoundValue with resource 2959.
            discValue = discValue.Replace(typePrefix, "");

            return new DiscValue(valueType, GetDiscValueBoundValue(discValue));
        }

        /// <summary>
        /// Парсит поле времени действия скидки.
        /// </summary>
        /// <param name="timeField">Значение поля времени действия скидки.</param>
        /// <returns>Информация о времени действия скидки.</returns>
        public static ArrayList ParseTimeField(string timeField)
        {
            // The result always holds at least one element. A blank field gives a single default
            // DiscTime; otherwise there is one DiscTime per ';'-separated clause, in field order.
            // The ArrayList holds DiscTime objects, and TimesToTimeField is its inverse.
            ArrayList result = new ArrayList();

            if (timeField == null || timeField.Trim() == string.Empty)
            {
                result.Add(new DiscTime());
            }
            else
            {
                string discTimeField = timeField.Trim();
                // Empty clauses are kept by Split, and ParseTime turns each into a default
                // DiscTime. For example, "(0900,1200);(1400,1800)" yields two Fixed periods.
                string[] discTimes = discTimeField.Split(';');

                for (int i = 0; i < discTimes.Length; i++)
                {
                    string discTime = discTimes[i];
                    DiscTime discTimeResult = ParseTime(discTime);

                    // A clause that parses to TwentyFourHours is accepted only when it is the sole
                    // clause. Mixing it with other clauses throws resource 2955, so a whole-day
                    // entry never sits beside fixed ranges.
                    if (discTimeResult.Type == DiscTimeType.TwentyFourHours && discTimes.Length != 1)
                    {
                        string message = DomainResourceManager.GetString(2955);
                        throw new DiscDataConverterException(message);
                    }

                    result.Add(discTimeResult);
                }
            }

            return result;
        }

        /// <summary>
        /// Парсит информацию о времени действия скидки.
        /// </summary>
        /// <param name="time">Значение поля времени действия скидки.</param>
        /// <returns>Информация о времени действия скидки.</returns>
        public static DiscTime ParseTime(string time)
        {
            // A blank clause is not an error: it yields a default DiscTime, which is how an empty
            // DISC_TIME field is represented.
            if (time == null || time.Trim() == string.Empty)
            {
                return new DiscTime();
            }

            string discTime = time.Trim();
            // Parentheses are removed wherever they occur, and then exactly one comma must remain.
            // "(0900,1200)" becomes "0900,1200", which gives two bounds. "(0900)" or
            // "(0900,1200,1300)" give the wrong count and throw 2955. A whole ';'-separated field
            // passed here also fails, because its commas add extra parts.
            discTime = discTime.Replace("(", "");
            discTime = discTime.Replace(")", "");

            string[] discTimePeriodBoundaries = discTime.Split(',');

            if (discTimePeriodBoundaries.Length != 2)
            {
                string message = DomainResourceManager.GetString(2955);
                throw new DiscDataConverterException(message);
            }

            // Each bound must be exactly four HHmm digits (checked in GetDiscTimeBoundValue). Only
            // the time of day of the resulting DateTime is used when the value is written back or
            // displayed.
            return new DiscTime(GetDiscTimeBoundValue(discTimePeriodBoundaries[0]), GetDiscTimeBoundValue(discTimePeriodBoundaries[1]));
        }

        /// <summary>
        /// Парсит поле дат действия скидки.
        /// </summary>
        /// <param name="dateField">Значение поля дат действия скидки.</param>
        /// <returns>Информация о датах действия скидки.</returns>
        public static DiscDate ParseDateField(string dateField)
        {
            // A date field holds a single clause, unlike the time field, so it is passed straight
            // to ParseDate without splitting on ';'.
            return ParseDate(dateField);
        }

        /// <summary>
        /// Парсит информацию о датах действия скидки.
        /// </summary>
        /// <param name="date">Значение поля дат действия скидки.</param>
        /// <returns>Информация о датах действия скидки.</returns>
        public static DiscDate ParseDate(string date)
        {
            // Blank input returns a default DiscDate instead of throwing. This matches
            // DateToDateField writing an empty string for type N.
            if (date == null || date.Trim() == string.Empty)
            {
                return new DiscDate();
            }

            string discDates = date.Trim();
            // The prefix is the text before the first '(' and must not be empty. For example,
            // "I(1,0,1,0,1,0,0)" gives "I", while "(...)" or text with no '(' throws 2956.
            string typePrefix = GetDiscDateTypePrefix(discDates);

            if (!Enum.IsDefined(typeof(DiscDateType), typePrefix))
            {
                string message = DomainResourceManager.GetString(2969);
                throw new DiscDataConverterException(message);
            }

            DiscDateType type = (DiscDateType)Enum.Parse(typeof(DiscDateType), typePrefix, true);

            // Every occurrence of the prefix text and every parenthesis is removed, leaving only
            // the body. For example, "P(a,b)" becomes "a,b" and "I(1,0,0,0,0,0,1)" becomes
            // "1,0,0,0,0,0,1".
            discDates = discDates.Replace(typePrefix, "");
            discDates = discDates.Replace("(", "");
            discDates = discDates.Replace(")", "");

            switch (type)
            {
                case DiscDateType.I:

                    // In the day-set form, the commas are dropped and exactly seven flags must
                    // remain, Sunday first, in the order DaysToString writes them. "1,0,1,0,1,0,0"
                    // becomes "1010100", which sets Sunday, Tuesday and Thursday; any other length
                    // throws 2957.
                    string discDatesStr = discDates.Replace(",", "");

                    if (discDatesStr.Length != 7)
                    {
                        string message = DomainResourceManager.GetString(2957);
                        throw new DiscDataConverterException(message);
                    }

                    Days days = StringToDays(discDatesStr);
                    return new DiscDate(days);

                case DiscDateType.P:

                    // The period form needs exactly two comma-separated bounds in yyyyMMdd. Either
                    // bound may be empty to leave that end open: "P(,X)" gives a null start date.
                    string[] discDatesPeriodBoundaries = discDates.Split(',');

                    if (discDatesPeriodBoundaries.Length != 2)
                    {
                        string message = DomainResourceManager.GetString(2957);
                        throw new DiscDataConverterException(message);
                    }

                    return new DiscDate(GetDiscDateBoundValue(discDatesPeriodBoundaries[0]), GetDiscDateBoundValue(discDatesPeriodBoundaries[1]));

                default:

                    string exceptionMessage = DomainResourceManager.GetString(2969);
                    throw new DiscDataConverterException(exceptionMessage);
            }
        }

        #endregion

        #region Генерация строкового представления полей информации о скидке

        /// <summary>
        /// Строит строковое представление условия скидки, которое нужно сохранить в поле DISC_COND, из структуры DiscCondition.
        /// </summary>
        /// <param name="condition">Информация об условии скидки.</param>
        /// <returns>Строка, представляющая условие скидки.</returns>
        public static string ConditionToConditionField(DiscCondition condition)
        {
            // The prefix lookup runs before the switch. A type missing from the prefix table, such
            // as NN, throws PatternMatcherException here, not the DiscDataConverterException of
            // the default branch. N and W map to an empty prefix.
            string prefix = patternMatcher.GetPrefixByConditionType(condition.Type);

            switch (condition.Type)
            {
                case DiscConditionType.S:
                case DiscConditionType.Q:
                case DiscConditionType.C:
                case DiscConditionType.T:

                    // The parser stores these bounds as digit strings. A null bound is an open end
                    // and is written as empty text: S with bounds null and "500" gives "S(,500)".
                    // BoundsInfo must hold at least two entries.
                    string startValue = condition.BoundsInfo[0].Bound == null ? string.Empty : (string)condition.BoundsInfo[0].Bound;
                    string endValue = condition.BoundsInfo[1].Bound == null ? string.Empty : (string)condition.BoundsInfo[1].Bound;

                    return string.Format("{0}({1}{2}{3})", prefix, startValue, ',', endValue);

                case DiscConditionType.R:

                    // R has exactly one bound, written inside the parentheses: a bound "123" gives
                    // "R(123)".
                    return string.Format("{0}({1})", prefix, (string)condition.BoundsInfo[0].Bound);

                case DiscConditionType.G:

                    // Group bounds are joined with commas and the trailing comma is removed.
                    // Bounds "1", "2", "3" give "G(1,2,3)", and a group with no bounds gives
                    // "G()".
                    string groupBarcodes = string.Empty;

                    foreach (DiscConditionBoundInfo boundInfo in condition.BoundsInfo)
                    {
                        groupBarcodes += (string)boundInfo.Bound + ",";
                    }

                    int lastSeparatorPosition = groupBarcodes.LastIndexOf(',');
                    groupBarcodes = lastSeparatorPosition < 0 ? groupBarcodes : groupBarcodes.Remove(lastSeparatorPosition, 1);

                    return string.Format("{0}({1})", prefix, groupBarcodes);

                case DiscConditionType.N:

                    // N has an empty prefix, so an unrestricted condition is stored as an empty
                    // string. DiscConditionParser.Parse maps an empty expression back to N.
                    return string.Format("{0}", prefix);

                case DiscConditionType.W:

                    // Each part is serialized recursively, so nested W parts produce nested
                    // parentheses. Each part is followed by its operation, padded with spaces; the
                    // last part carries NONE and gets nothing. For [S(1,2) with AND, R(5) with
                    // NONE] this gives "S(1,2) & " plus "R(5)", wrapped as "(S(1,2) & R(5))". The
                    // parser skips whitespace, so the spaces read back.
                    string resultCondition = string.Empty;

                    foreach (DiscConditionBoundInfo boundInfo in condition.BoundsInfo)
                    {
                        string simpleCondition = ConditionToConditionField((DiscCondition)boundInfo.Bound);
                        string operation = patternMatcher.GetStringByOperation(boundInfo.Operation);
                        string space = operation == "" ? "" : " ";

                        resultCondition += simpleCondition + space + operation + space;
                    }

                    return string.Format("({0})", resultCondition);

                default:

                    string message = DomainResourceManager.GetString(2960);
                    throw new DiscDataConverterException(message);
            }
        }

        /// <summary>
        /// Строит строковое представление значения скидки, которое нужно сохранить в поле DISC_VALUE, из структуры DiscValue.
        /// </summary>
        /// <param name="value">Информация о значении скидки.</param>
        /// <returns>Строка, представляющая значение скидки.</returns>
        public static string ValueToValueField(DiscValue value)
        {
            // This is the inverse of ParseValue: the prefix character followed by the number. For
            // example, PercentageDisc with 15 gives "%15", and AbsoluteDisc with 250 gives "$250".
            // An unknown type throws 2961.
            string prefix = string.Empty;

            switch (value.Type)
            {
                case DiscValueType.AbsoluteDisc:
                    prefix = "$";
                    break;
                case DiscValueType.PercentageDisc:
                    prefix = "%";
                    break;
                case DiscValueType.SpecialPrcLevel:
                    prefix = "L";
                    break;
                case DiscValueType.SuperAbsoluteDisc:
                    prefix = "A";
                    break;
                default:
                    string message = DomainResourceManager.GetString(2961);
                    throw new DiscDataConverterException(message);
            }

            return string.Format("{0}{1}", prefix, value.Value.ToString());
        }

        /// <summary>
        /// Строит строковое представление поля учета времени действия скидки, которое нужно сохранить в поле DISC_TIME, из коллекции объектов DiscTime.
        /// </summary>
        /// <param name="discTimes">Коллекция объектов, содержащих информацию о времени действия скидки.</param>
        /// <returns>Строка, представляющая время действия скидки.</returns>
        public static string TimesToTimeField(ArrayList discTimes)
        {
            // Each DiscTime is rendered and the pieces are joined with ';', with the trailing
            // separator removed. Fixed periods 9:00–12:00 and 14:00–18:00 give
            // "(0900,1200);(1400,1800)". An empty list gives "", and a lone TwentyFourHours entry
            // also gives "".
            string timeField = string.Empty;

            foreach (DiscTime discTime in discTimes)
            {
                timeField += TimeToTimeField(discTime) + ";";
            }

            int lastSeparatorPosition = timeField.LastIndexOf(';');
            if (lastSeparatorPosition >= 0)
            {
                return timeField.Remove(lastSeparatorPosition, 1);
            }

            return timeField;
        }

        /// <summary>
        /// Строит строковое представление информации о времени действия скидки, которое нужно сохранить в поле DISC_TIME, из структуры DiscTime.
        /// </summary>
        /// <param name="discTime">Информация о времени действия скидки.</param>
        /// <returns>Строка, представляющая время действия скидки.</returns>
        public static string TimeToTimeField(DiscTime discTime)
        {
            // TwentyFourHours is stored as empty text, which ParseTime reads back as a default
            // DiscTime. Any type other than the two handled throws 2966.
            string saveValue = null;

            switch (discTime.Type)
            {
                case DiscTimeType.TwentyFourHours:

                    saveValue = string.Empty;
                    break;

                case DiscTimeType.Fixed:

                    // "HHmm" is a 24-hour clock with four digits, the same exact format
                    // GetDiscTimeBoundValue parses. A start of 14:05 and an end of 18:30 give
                    // "(1405,1830)".
                    saveValue = string.Format("({0}{1}{2})", discTime.StartTime.ToString("HHmm"), ',', discTime.EndTime.ToString("HHmm"));
                    break;

                default:

                    string message = DomainResourceManager.GetString(2966);
                    throw new DiscDataConverterException(message);
            }

            return saveValue;
        }

        /// <summary>
        /// Строит строковое представление информации о времени действия скидки, которое нужно сохранить в поле DISC_DATE, из структуры DiscDate.
        /// </summary>
        /// <param name="discDate">Информация о датах действия скидки.</param>
        /// <returns>Строка, представляющая дату действия скидки.</returns>
        public static string DateToDateField(DiscDate discDate)
        {
            // Writes the DISC_DATE syntax that ParseDate reads: "I(...)" for day sets,
            // "P(start,end)" for periods, and "" for N. Any other type throws 2969.
            string saveValue = null;

            switch (discDate.Type)
            {
                case DiscDateType.I:

                    // The enum name supplies the prefix, followed by seven comma-separated flags,
                    // Sunday first. Monday|Friday gives "I(0,1,0,0,0,1,0)".
                    saveValue = string.Format("{0}({1})", DiscDateType.I.ToString(), DaysToString(discDate.Days));
                    break;

                case DiscDateType.P:

                    // A missing start or end is written as empty text, which GetDiscDateBoundValue
                    // reads back as null, keeping that side of the period open.
                    string startDate = discDate.StartDate.HasValue ? discDate.StartDate.Value.ToString("yyyyMMdd") : string.Empty;
                    string endDate = discDate.EndDate.HasValue ? discDate.EndDate.Value.ToString("yyyyMMdd") : string.Empty;

                    saveValue = string.Format("{0}({1}{2}{3})", DiscDateType.P.ToString(), startDate, ',', endDate);
                    break;

                case DiscDateType.N:

                    // N is stored as an empty field, which ParseDate returns as a default
                    // DiscDate.
                    saveValue = string.Empty;
                    break;

                default:

                    string message = DomainResourceManager.GetString(2969);
                    throw new DiscDataConverterException(message);
            }

            return saveValue;
        }

        #endregion

        #region Генерация информационных строк о скидке

        /// <summary>
        /// Генерирует информационную строку об информации об условии скидки.
        /// </summary>
        /// <param name="cond">Cтроковое представление условия скидки.</param>
        /// <returns>Информационная строка об информации об условии скидки.</returns>
        public static string ConditionToInfoString(string cond)
        {
            // The string is parsed first, so grammar errors reach the caller as
            // DiscDataConverterException before any rendering happens.
            DiscCondition condition = ParseCondition(cond);
            return ConditionToInfoString(condition);
        }

        /// <summary>
        /// Генерирует информационную строку об информации об условии скидки.
        /// </summary>
        /// <param name="discCond">Информация об условии скидке.</param>
        /// <returns>Информационная строка об информации об условии скидки.</returns>
        public static string ConditionToInfoString(DiscCondition discCond)
        {
            // Builds display text only; it is not a format the parser accepts. Each type has its
            // own layout, and types not listed throw 2960.
            string result = null;

            switch (discCond.Type)
            {
                case DiscConditionType.N:
                    
                    result = "-";
                    break;

                case DiscConditionType.S:
                case DiscConditionType.C:
                case DiscConditionType.T:

                    // S, C and T bounds are shown as Money amounts followed by resource 2962. A
                    // missing lower bound is shown as "0" and a missing upper bound as "~", giving
                    // "lower R - upper R", where R is the resource text.
                    string prefix = DomainResourceManager.GetString(2962);

                    object bound1 = discCond.BoundsInfo[0].Bound;
                    object bound2 = discCond.BoundsInfo[1].Bound;

                    // The stored digit string goes through uint to decimal before Money wraps it,
                    // so how the amount is formatted is decided by Money.ToString.
                    string lowerBound = bound1 != null ? new Money((decimal)Convert.ToUInt32(bound1)).ToString() : "0";
                    string upperBound = bound2 != null ? new Money((decimal)Convert.ToUInt32(bound2)).ToString() : "~";

                    result = string.Format("{0} {2} - {1} {2}", lowerBound, upperBound, prefix);
                    break;

                case DiscConditionType.R:

                    string artPatternPrefix = DomainResourceManager.GetString(2963);

                    // Resource 2963 is used as a format string, with the single bound substituted
                    // for {0}.
                    result = string.Format(artPatternPrefix, (string)discCond.BoundsInfo[0].Bound);
                    break;

                case DiscConditionType.Q:

                    // Q bounds are integers in thousandths: 1500 / 1000.0 formatted "F3" gives
                    // 1.500, with the decimal separator of the current culture. Missing bounds
                    // show as "0" and "~", as for the money ranges.
                    string qtyPrefix = DomainResourceManager.GetString(2964);

                    object bound1Q = discCond.BoundsInfo[0].Bound;
                    object bound2Q = discCond.BoundsInfo[1].Bound;

                    string lowerBoundQ = bound1Q != null ? (Convert.ToUInt32(bound1Q) / 1000.0).ToString("F3") : "0";
                    string upperBoundQ = bound2Q != null ? (Convert.ToUInt32(bound2Q) / 1000.0).ToString("F3") : "~";

                    result = string.Format("{0} {2} - {1} {2}", lowerBoundQ, upperBoundQ, qtyPrefix);
                    break;

                case DiscConditionType.G:

                    // G and W are shown as fixed resource labels; their member parts are not
                    // listed.
                    result = DomainResourceManager.GetString(2979);
                    break;

                case DiscConditionType.W:

                    result = DomainResourceManager.GetString(2980);
                    break;

                default:

                    string message = DomainResourceManager.GetString(2960);
                    throw new DiscDataConverterException(message);
            }

            return result;
        }

        /// <summary>
        /// Генерирует информационную строку об информации о значении условия скидки.
        /// </summary>
        /// <param name="val">Строковое представление значения скидки.</param>
        /// <returns>Информационная строка информации о значении условия скидки.</returns>
        public static string ValueToInfoString(string val)
        {
            // The text is parsed first, so an invalid value throws the same
            // DiscDataConverterException as ParseValue.
            DiscValue value = ParseValue(val);
            return ValueToInfoString(value);
        }

        /// <summary>
        /// Генерирует информационную строку об информации о значении условия скидки.
        /// </summary>
        /// <param name="discVal">Информация о значении скидки.</param>
        /// <returns>Информационная строка информации о значении условия скидки.</returns>
        public static string ValueToInfoString(DiscValue discVal)
        {
            // AbsoluteDisc and SuperAbsoluteDisc render the same way, as a Money amount plus
            // resource 2962. PercentageDisc uses the Percent type plus resource 2965. Any other
            // type throws 2961.
            string result = null;

            switch (discVal.Type)
            {
                case DiscValueType.AbsoluteDisc:

                    string absPrefix = DomainResourceManager.GetString(2962);

                    // The integer value is only widened to decimal here; any scaling of the amount
                    // happens inside Money.
                    Money absDisc = new Money((decimal)discVal.Value);

                    result = string.Format("{0} {1}", absDisc.ToString(), absPrefix);
                    break;

                case DiscValueType.PercentageDisc:

                    string prcPrefix = DomainResourceManager.GetString(2965);

                    Percent prcDisc = new Percent(discVal.Value);

                    result = string.Format("{0} {1}", prcDisc.ToString(), prcPrefix);
                    break;

                case DiscValueType.SpecialPrcLevel:

                    // Unlike the other branches, this prefix is a literal string rather than a
                    // resource, and the level number follows it as is.
                    string prcLevelPrefix = "У.ц № - ";

                    result = string.Format("{0}{1}", prcLevelPrefix, discVal.Value.ToString());
                    break;

                case DiscValueType.SuperAbsoluteDisc:

                    string superAbsPrefix = DomainResourceManager.GetString(2962);

                    Money superAbsDisc = new Money((decimal)discVal.Value);

                    result = string.Format("{0} {1}", superAbsDisc.ToString(), superAbsPrefix);
                    break;

                default:

                    string message = DomainResourceManager.GetString(2961);
                    throw new DiscDataConverterException(message);
            }

            return result;
        }

        /// <summary>
        /// Генерирует информационную строку об информации о времени действия скидки.
        /// </summary>
        /// <param name="times">Строковое представление времени действия скидки.</param>
        /// <returns>Информационная строка информации о времени действия скидки.</returns>
        public static string TimesToInfoString(ArrayList times)
        {
            // Each entry is followed by a space, so a non-empty result ends with a trailing space
            // and an empty list gives "". Every element must be a DiscTime, or the foreach cast
            // throws InvalidCastException.
            string prettyString = string.Empty;

            foreach (DiscTime time in times)
            {
                prettyString += TimeToInfoString(time) + " ";
            }

            return prettyString;
        }

        /// <summary>
        /// Генерирует информационную строку об информации о времени действия скидки.
        /// </summary>
        /// <param name="time">Строковое представление времени действия скидки.</param>
        /// <returns>Информационная строка информации о времени действия скидки.</returns>
        public static string TimeToInfoString(string time)
        {
            // Parses a single clause, not a whole DISC_TIME field: "(0900,1200);(1400,1800)" fails
            // in ParseTime because stripping the parentheses leaves three comma-separated parts.
            DiscTime discTime = ParseTime(time);
            return TimeToInfoString(discTime);
        }

        /// <summary>
        /// Генерирует информационную строку об информации о времени действия скидки.
        /// </summary>
        /// <param name="discTime">Информация о времени действия скидки.</param>
        /// <returns>Информационная строка информации о времени действия скидки.</returns>
        public static string TimeToInfoString(DiscTime discTime)
        {
            string result = null;

            switch (discTime.Type)
            {
                case DiscTimeType.TwentyFourHours:

                    // A whole-day period shows resource 2968. A blank clause reaches this point as
                    // a default DiscTime.
                    result = DomainResourceManager.GetString(2968);
                    break;

                case DiscTimeType.Fixed:

                    // ToShortTimeString uses the current culture's short time pattern, so the
                    // display varies with culture, unlike the fixed HHmm storage format.
                    result = string.Format("{0} - {1}", discTime.StartTime.ToShortTimeString(), discTime.EndTime.ToShortTimeString());
                    break;

                default:

                    string message = DomainResourceManager.GetString(2966);
                    throw new DiscDataConverterException(message);
            }

            return result;
        }

        /// <summary>
        /// Генерирует информационную строку об информации о дате действия скидки.
        /// </summary>
        /// <param name="date">Cтроковое представление дат действия скидки.</param>
        /// <returns>Информационная строка информации о дате действия скидки.</returns>
        public static string DateToInfoString(string date)
        {
            DiscDate discDate = ParseDate(date);
            return DateToInfoString(discDate);
        }

        /// <summary>
        /// Генерирует информационную строку об информации о дате действия скидки.
        /// </summary>
        /// <param name="discDate">Информация о датах действия скидки.</param>
        /// <returns>Информационная строка информации о дате действия скидки.</returns>
        public static string DateToInfoString(DiscDate discDate)
        {
            string result = string.Empty;

            switch (discDate.Type)
            {
                case DiscDateType.I:

                    // dayShortNames is filled once in the static constructor and keyed by single
                    // Days flags, so each lookup returns that day's resource string.
                    result += (discDate.Days & Days.Monday) != 0 ? (string)dayShortNames[Days.Monday] : "_";
                    result += (discDate.Days & Days.Tuesday) != 0 ? (string)dayShortNames[Days.Tuesday] : "_";
                    result += (discDate.Days & Days.Wednesday) != 0 ? (string)dayShortNames[Days.Wednesday] : "_";
                    result += (discDate.Days & Days.Thursday) != 0 ? (string)dayShortNames[Days.Thursday] : "_";
                    result += (discDate.Days & Days.Friday) != 0 ? (string)dayShortNames[Days.Friday] : "_";
                    result += (discDate.Days & Days.Saturday) != 0 ? (string)dayShortNames[Days.Saturday] : "_";
                    result += (discDate.Days & Days.Sunday) != 0 ? (string)dayShortNames[Days.Sunday] : "_";

                    break;

                case DiscDateType.P:

                    // Periods are shown as dd.MM.yyyy. An open start shows "0" and an open end
                    // shows "~", the same markers used for condition ranges.
                    string startDate = discDate.StartDate.HasValue ? discDate.StartDate.Value.ToString("dd.MM.yyyy") : "0";
                    string endDate = discDate.EndDate.HasValue ? discDate.EndDate.Value.ToString("dd.MM.yyyy") : "~";

                    result = string.Format("{0} - {1}", startDate, endDate);
                    
                    break;

                case DiscDateType.N:

                    // No date restriction shows resource 2978.
                    result = DomainResourceManager.GetString(2978);
                    break;

                default:

                    string message = DomainResourceManager.GetString(2969);
                    throw new DiscDataConverterException(message);
            }

            return result;
        }

        #endregion

        #region Служебные методы

        /// <summary>
        /// Выделяет из выражения часть, определяющую тип условия.
        /// </summary>
        /// <param name="condition">Выражение, проверяемое на тип условия.</param>
        /// <returns>Выделенный префикс выражения.</returns>
        private static string GetDiscConditionTypePrefix(string condition)
        { 
            string discCondition = condition.Trim();
            int openParenthesisPosition = discCondition.IndexOf('(');

            if (openParenthesisPosition <= 0)
            {
                string message = DomainResourceManager.GetString(2950);
                throw new DiscDataConverterException(message);
            }

            return discCondition.Substring(0, openParenthesisPosition);
        }

        /// <summary>
        /// Выделяет из выражения часть, определяющую тип значения.
        /// </summary>
        /// <param name="value">Выражение, типе определяющее значение скидки.</param>
        /// <returns>Выделенный префикс выражения.</returns>
        private static string GetDiscValueTypePrefix(string value)
        {
            // Only position 0 counts: IndexOf finds each candidate, and the check fails unless one
            // of them sits first. "15%" therefore throws 2952 even though it contains '%'. The
            // caller has already rejected blank text, so discValue[0] exists.
            string discValue = value.Trim();

            int absolutePrefixPosition = discValue.IndexOf("$");
            int percentagePrefixPosition = discValue.IndexOf("%");
            int specialPrcLevelPrefixPosition = discValue.IndexOf("L");
            int superAbsolutePrefixPosition = discValue.IndexOf("A");

            if (absolutePrefixPosition != 0 && percentagePrefixPosition != 0 && specialPrcLevelPrefixPosition != 0 && superAbsolutePrefixPosition != 0)
            {
                string message = DomainResourceManager.GetString(2952);
                throw new DiscDataConverterException(message);
            }

            return discValue[0].ToString();
        }
        
        /// <summary>
        /// Выделяет из выражения часть, определяющую тип дат.
        /// </summary>
        /// <param name="date">Выражение, проверяемое на тип дат.</param>
        /// <returns>Выделенный префикс выражения.</returns>
        private static string GetDiscDateTypePrefix(string date)
        {
            // '(' must exist and must not be the first character, so at least one prefix character
            // is guaranteed. "(...)" or "P" without a parenthesis throws 2956.
            string discDate = date.Trim();
            int openParenthesisPosition = discDate.IndexOf('(');

            if (openParenthesisPosition <= 0)
            {
                string message = DomainResourceManager.GetString(2956);
                throw new DiscDataConverterException(message);
            }

            return discDate.Substring(0, openParenthesisPosition);
        }


        /// <summary>
        /// Получает значение из строки. Работает для числовых значений.
        /// </summary>
        /// <param name="conditionBound">Строка, содержащая значение.</param>
        /// <returns>Значение, полученное из строки.</returns>
        private static uint? GetDiscConditionBoundValue(string conditionBound)
        {
            if (conditionBound == null || conditionBound.Trim() == string.Empty)
            {
                return null;
            }

            uint discConditionBoundValue;

            if (!uint.TryParse(conditionBound.Trim(), out discConditionBoundValue))
            {
                string message = DomainResourceManager.GetString(2958);
                throw new DiscDataConverterException(message);
            }

            return discConditionBoundValue;
        }

        /// <summary>
        /// Получает значение из строки. Работает для числовых значений.
        /// </summary>
        /// <param name="valueBound">Строка, содержащая значение.</param>
        /// <returns>Значение, полученное из строки.</returns>
        private static uint GetDiscValueBoundValue(string valueBound)
        {
            // Blank text throws 2954. Otherwise uint.TryParse runs on the trimmed text: "15" gives
            // 15, while "-5", "1.5" or anything above 4294967295 throw 2959.
            if (valueBound == null || valueBound.Trim() == string.Empty)
            {
                string message = DomainResourceManager.GetString(2954);
                throw new DiscDataConverterException(message);
            }

            uint discValueBoundValue;

            if (!uint.TryParse(valueBound.Trim(), out discValueBoundValue))
            {
                string message = DomainResourceManager.GetString(2959);
                throw new DiscDataConverterException(message);
            }

            return discValueBoundValue;
        }


        /// <summary>
        /// Получает дату из строки.
        /// </summary>
        /// <param name="valueBound">Строка, содержащая дату.</param>
        /// <returns>Дата, полученная из строки.</returns>
        private static DateTime GetDiscTimeBoundValue(string valueBound)
        {
            // Blank text and malformed text both throw 2967. The format is exactly four digits, so
            // "930" fails, and "2400" fails because HH only allows 00–23. The null provider means
            // the current culture is used.
            if (valueBound == null || valueBound.Trim() == string.Empty)
            {
                string message = DomainResourceManager.GetString(2967);
                throw new DiscDataConverterException(message);
            }

            DateTime discTimeBoundValue;
            string discTimeValueBound = valueBound.Trim();

            if (!DateTime.TryParseExact(discTimeValueBound, "HHmm", null, DateTimeStyles.None, out discTimeBoundValue))
            {
                string message = DomainResourceManager.GetString(2967);
                throw new DiscDataConverterException(message);
            }

            return discTimeBoundValue;
        }

        /// <summary>
        /// Получает дату из строки.
        /// </summary>
        /// <param name="dateBound">Строка, содержащая дату.</param>
        /// <returns>Дата, полученная из строки.</returns>
        private static DateTime? GetDiscDateBoundValue(string dateBound)
        {
            // Blank text returns null, which means an open end of the period. Other text must
            // match yyyyMMdd exactly, or resource 2970 is thrown.
            if (dateBound == null || dateBound.Trim() == string.Empty)
            {
                return null;
            }

            DateTime discDateBoundValue;
            string discDateValueBound = dateBound.Trim();

            if (!DateTime.TryParseExact(discDateValueBound, "yyyyMMdd", null, DateTimeStyles.None, out discDateBoundValue))
            {
                string message = DomainResourceManager.GetString(2970);
                throw new DiscDataConverterException(message);
            }

            return discDateBoundValue;
        }

        /// <summary>
        /// Создает строкое представление дней недели, сохраненных в перечислении.
        /// </summary>
        /// <param name="days">Перечисление, содержащее искомые значения.</param>
        /// <returns>Строковое представление дней недели.</returns>
        private static string DaysToString(Days days)
        {
            // Writes seven '0'/'1' flags separated by commas, in the order Sunday to Saturday.
            // StringToDays reads the same order after ParseDate removes the commas:
            // Sunday|Saturday gives "1,0,0,0,0,0,1".
            string result = string.Empty;

            result += ((days & Days.Sunday) != 0 ? '1' : '0').ToString();
            result += ",";
            
            result += ((days & Days.Monday) != 0 ? '1' : '0').ToString();
            result += ",";
            
            result += ((days & Days.Tuesday) != 0 ? '1' : '0').ToString();
            result += ",";
            
            result += ((days & Days.Wednesday) != 0 ? '1' : '0').ToString();
            result += ",";
            
            result += ((days & Days.Thursday) != 0 ? '1' : '0').ToString();
            result += ",";
            
            result += ((days & Days.Friday) != 0 ? '1' : '0').ToString();
            result += ",";
            
            result += ((days & Days.Saturday) != 0 ? '1' : '0').ToString();

            return result;
        }

        /// <summary>
        /// Получает перечисление дней недели из строкового представления.
        /// </summary>
        /// <param name="str">Строковое представление дней недели.</param>
        /// <returns>Перечисление, содержащее искомые значения.</returns>
        private static Days StringToDays(string str)
        {
            // Only the character '1' sets a flag; '0' or any other character leaves that day
            // clear. The length check repeats the caller's test so that a wrong length never
            // indexes past the string.
            Days result = 0;

            if (str.Length != 7)
            {
                string message = DomainResourceManager.GetString(2957);
                throw new DiscDataConverterException(message);
            }

            result |= str[0] == '1' ? Days.Sunday : 0;
            result |= str[1] == '1' ? Days.Monday : 0;
            result |= str[2] == '1' ? Days.Tuesday : 0;
            result |= str[3] == '1' ? Days.Wednesday : 0;
            result |= str[4] == '1' ? Days.Thursday : 0;
            result |= str[5] == '1' ? Days.Friday : 0;
            result |= str[6] == '1' ? Days.Saturday : 0;

            return result;
        }

        #endregion

        #region Класс разбора простых условий скидки

        /// <summary>
        /// Осуществляет разбор выражения, являющегося простым условием скидки.
        /// </summary>
        private class DiscConditionParser
        {
            /// <summary>
            /// Создает объект класса <see cref="DiscConditionParser"/>.
            /// </summary>
            public DiscConditionParser()
            {
                // Each parser owns its own PatternMatcher. The expression and cursor are reset by
                // every public Parse call, so the one shared instance handles sequential calls.
                expression = string.Empty;
                currentSymbolPosition = 0;
                patternMatcher = new PatternMatcher();
            }

            /// <summary>
            /// Разбирает выражение, являющееся простым условием скидки.
            /// </summary>
            /// <param name="expression">Строковое выражение, подлежащее разбору.</param>
            /// <returns>Объект с результатами разбора.</returns>
            public DiscCondition Parse(string expression)
            {
                // The expression is stored and the cursor rewound before parsing. An empty
                // expression means no condition (N); otherwise a top-level parse runs, in which a
                // stray ')' is an error.
                this.expression = expression;
                currentSymbolPosition = 0;

                if (this.expression.Length == 0)
                    return new DiscCondition(DiscConditionType.N);

                return Parse(false);
            }

            /// <summary>
            /// Разбирает выражение, являющееся простым условием скидки.
            /// </summary>
            /// <param name="parsingCompoundClause">Флаг, определяющий, разбирается ли выражение рекурсивно.</param>
            /// <returns>Объект с результатами разбора.</returns>
            private DiscCondition Parse(bool parsingCompoundClause)
            {
                // The grammar is a flat list of parts joined by & or |, with no operator
                // precedence. All parts go into one W condition, each paired with the operator
                // that follows it, and the last part gets NONE. "S(1,2)&R(5)|G(7)" gives W[S with
                // AND, R with OR, G with NONE]. A single part with no operator is returned without
                // the W wrapper.
                DiscCondition result = new DiscCondition(DiscConditionType.W);
                DiscCondition currentConditionPart = GetCondition();
                bool exitFromLoop = false;

                while (!ExpressionEndWasReached && !exitFromLoop)
                {
                    // After each part, the next non-whitespace symbol must be an operator, or a
                    // ')' that closes the current group when parsing a nested group.
                    char currentSymbol = MoveToNextSymbol();

                    switch (currentSymbol)
                    {
                        case '&':
                            result.BoundsInfo.Add(new DiscConditionBoundInfo(currentConditionPart, Operation.AND));
                            currentConditionPart = GetCondition();
                            break;
                        case '|':
                            result.BoundsInfo.Add(new DiscConditionBoundInfo(currentConditionPart, Operation.OR));
                            currentConditionPart = GetCondition();
                            break;
                        default:
                            if (currentSymbol == ')' && parsingCompoundClause)
                            {
                                // Steps back so that the ')' stays unread. The GetCondition call
                                // that opened the group then consumes and checks it.
                                MoveToPrecedingSymbol();
                                exitFromLoop = true;
                                break;
                            }

                            // Anything else after a part, for example "S(1,2)R(5)", throws 8200
                            // with the current cursor position.
                            string exceptionMessage = DomainResourceManager.GetString(8200);
                            exceptionMessage = FormatExceprtionMessage(exceptionMessage);

                            throw new DiscConditionParserException(exceptionMessage);
                    }
                }

                if (result.BoundsInfo.Count == 0)
                {
                    return currentConditionPart;
                }

                result.BoundsInfo.Add(new DiscConditionBoundInfo(currentConditionPart, Operation.NONE));
                return result;
            }

            /// <summary>
            /// Возвращает часть условия скидки.
            /// </summary>
            /// <returns>Часть условия.</returns>
            private DiscCondition GetCondition()
            {
                // GetCondition is only called where a part is required, so input that ends early,
                // such as "S(1,2)&", throws 8201 pointing one past the last symbol.
                if (ExpressionEndWasReached)
                {
                    string message = DomainResourceManager.GetString(8201);
                    message = FormatExceprtionMessage(GetCurrentSymbolPosition() + 1, message);

                    throw new DiscConditionParserException(message);
                }

                char currentSymbol = MoveToNextSymbol();

                // A '(' opens a nested group, parsed recursively, and the matching ')' must follow
                // it. In "(S(1,2)|R(5))&G(3)", the group is returned as a W and used as the first
                // part.
                if (currentSymbol == '(')
                {
                    DiscCondition result = Parse(true);

                    if (ExpressionEndWasReached || MoveToNextSymbol() != ')')
                    {
                        string message = DomainResourceManager.GetString(8202);
                        message = FormatExceprtionMessage(message);

                        throw new DiscConditionParserException(message);
                    }

                    return result;
                }

                // A letter starts a typed part. Its position is recorded for error messages, and
                // the cursor steps back so GetConditionType reads the prefix from its first
                // letter.
                if (char.IsLetter(currentSymbol))
                {
                    int currentPosition = GetCurrentSymbolPosition();
                    MoveToPrecedingSymbol();

                    // The type decides which body reader runs: S, Q, C and T take two bounds, R
                    // takes one, G takes a list and NN takes a set. W and the empty-prefix N,
                    // although present in the table, reach the default branch and throw 8203.
                    DiscConditionType discConditionType = GetConditionType();

                    switch (discConditionType)
                    {
                        case DiscConditionType.S:
                        case DiscConditionType.Q:
                        case DiscConditionType.C:
                        case DiscConditionType.T:
                            return CreateTwoParametersCondition(discConditionType);

                        case DiscConditionType.R:
                            return CreateOneParametersCondition(discConditionType);

                        case DiscConditionType.G:
                            return CreateManyParametersCondition(discConditionType);

                        case DiscConditionType.NN:
                            return CreateArtSetParametersCondition(discConditionType);

                        default:
                            string message = DomainResourceManager.GetString(8203);
                            message = FormatExceprtionMessage(currentPosition, message);

                            throw new DiscConditionParserException(message);
                    }
                }

                // A symbol that is neither '(' nor a letter, such as a digit or an operator in
                // place of a part, throws 8201.
                string exceptionMessage = DomainResourceManager.GetString(8201);
                exceptionMessage = FormatExceprtionMessage(exceptionMessage);

                throw new DiscConditionParserException(exceptionMessage);
            }

            /// <summary>
            /// Возвращает тип части условия.
            /// </summary>
            /// <returns>Тип части условия.</returns>
            private DiscConditionType GetConditionType()
            {
                // Collects every non-whitespace character up to, but not including, '(' and then
                // steps back, leaving '(' unread for the body reader. Whitespace is skipped, so "S
                // (1,2)" gives "S". The lookup is exact per table entry: both "s" and "S" work,
                // while "SS" throws 8203 at typeStart.
                int typeStart = -1;
                string expretionConditionType = string.Empty;

                while (!ExpressionEndWasReached)
                {
                    char currentSymbol = MoveToNextSymbol();

                    if (typeStart == -1)
                    {
                        // After the first read, the cursor equals the 1-based position of the
                        // first prefix character; that position is kept for the error message.
                        typeStart = GetCurrentSymbolPosition();
                    }

                    if (currentSymbol != '(')
                    {
                        expretionConditionType += currentSymbol.ToString();
                        continue;
                    }

                    MoveToPrecedingSymbol();
                    break;
                }

                try
                {
                    // An unknown prefix makes the table throw PatternMatcherException. It is
                    // converted below into a parser error that carries a position.
                    return patternMatcher.GetConditionTypeByPrefix(expretionConditionType);
                }
                catch (PatternMatcherException exception)
                {
                    string message = DomainResourceManager.GetString(8203);
                    message = FormatExceprtionMessage(typeStart, message);

                    throw new DiscConditionParserException(message, exception);
                }
            }

            /// <summary>
            /// Возвращает часть условия, которая содержит два параметра.
            /// </summary>
            /// <param name="discConditionType">Тип возвращаемой части условия.</param>
            /// <returns>Часть условия.</returns>
            private DiscCondition CreateTwoParametersCondition(DiscConditionType discConditionType)
            {
                // Reads the body up to the first ')' or the end of input. The map links each index
                // in the collected body to its 1-based position in the expression; since
                // whitespace is skipped, the two can differ, and error messages use the map.
                DiscCondition result = new DiscCondition(discConditionType);
                string totalExpretionCondition = string.Empty;
                Dictionary<int, int> charToSymbolPositionIndex = new Dictionary<int, int>();

                int condStartPosition = GetCurrentSymbolPosition();

                while (!ExpressionEndWasReached)
                {
                    char currentSymbol = MoveToNextSymbol();
                    totalExpretionCondition += currentSymbol.ToString();

                    charToSymbolPositionIndex.Add(totalExpretionCondition.Length - 1, GetCurrentSymbolPosition());

                    if (currentSymbol != ')')
                    { 
                        continue;
                    }

                    break;
                }

                int condStringLength = totalExpretionCondition.Length;

                // The body is empty only when the input ends right after the prefix, for example
                // "S".
                if (condStringLength == 0)
                {
                    string exceptionMessage = DomainResourceManager.GetString(8204);
                    exceptionMessage = FormatExceprtionMessage(condStartPosition + 1, exceptionMessage);

                    throw new DiscConditionParserException(exceptionMessage);
                }

                // Shape checks run in this order: the body starts with '(', its first ')' is the
                // last character (this fails when the input ends with no ')'), and the text
                // between the parentheses is not empty.
                if (totalExpretionCondition.IndexOf('(') != 0)
                {
                    string exceptionMessage = DomainResourceManager.GetString(8205);
                    exceptionMessage = FormatExceprtionMessage(condStartPosition + 1, exceptionMessage);

                    throw new DiscConditionParserException(exceptionMessage);
                }

                if (totalExpretionCondition.IndexOf(')') != condStringLength - 1)
                {
                    string exceptionMessage = DomainResourceManager.GetString(8206);
                    exceptionMessage = FormatExceprtionMessage(charToSymbolPositionIndex[condStringLength - 1] + 1, exceptionMessage);

                    throw new DiscConditionParserException(exceptionMessage);
                }

                if (totalExpretionCondition.Trim(new char[] { '(', ')' }).Length == 0)
                {
                    string exceptionMessage = DomainResourceManager.GetString(8207);
                    int openParenthesisPosition = totalExpretionCondition.IndexOf('(');
                    exceptionMessage = FormatExceprtionMessage(charToSymbolPositionIndex[openParenthesisPosition] + 1, exceptionMessage);

                    throw new DiscConditionParserException(exceptionMessage);
                }

                // The inner text must split into exactly two parts, with at least one part
                // non-empty. "(100,)" passes; "(,)" throws 8209, "(100)" throws 8210 and "(1,2,3)"
                // throws 8208.
                string[] condValues = totalExpretionCondition.Trim(new char[] { '(', ')' }).Split(',');                

                if (condValues.Length > 2)
                {
                    int lastSeparatorPosition = totalExpretionCondition.LastIndexOf(',');

                    string exceptionMessage = DomainResourceManager.GetString(8208);
                    exceptionMessage = FormatExceprtionMessage(charToSymbolPositionIndex[lastSeparatorPosition] - 1, exceptionMessage);

                    throw new DiscConditionParserException(exceptionMessage);
                }

                if (condValues.Length == 2)
                {
                    if (condValues[0].Length == 0 && condValues[1].Length == 0)
                    {
                        string exceptionMessage = DomainResourceManager.GetString(8209);
                        int separatorPosition = totalExpretionCondition.IndexOf(',');
                        exceptionMessage = FormatExceprtionMessage(charToSymbolPositionIndex[separatorPosition] + 1, exceptionMessage);

                        throw new DiscConditionParserException(exceptionMessage);
                    }
                }
                else
                {
                    string exceptionMessage = DomainResourceManager.GetString(8210);
                    int closeParanthesisPosition = totalExpretionCondition.IndexOf(')');
                    exceptionMessage = FormatExceprtionMessage(charToSymbolPositionIndex[closeParanthesisPosition], exceptionMessage);

                    throw new DiscConditionParserException(exceptionMessage);
                }

                // The body is split again with its parentheses kept, so indexes still match the
                // map: "(10,20)" gives "(10" and "20)". The first loop starts at 1 to skip '(',
                // and the second stops before the trailing ')'. Any non-digit throws 8211.
                string[] condBounds = totalExpretionCondition.Split(',');
                
                string startValue = condBounds[0];
                string endValue = condBounds[1];
                
                for (int i = 1; i < startValue.Length; i++)
                {
                    if (!char.IsDigit(startValue[i]))
                    {
                        string exceptionMessage = DomainResourceManager.GetString(8211);
                        exceptionMessage = FormatExceprtionMessage(charToSymbolPositionIndex[i], exceptionMessage);

                        throw new DiscConditionParserException(exceptionMessage);
                    }
                }
                
                for (int i = 0; i < endValue.Length - 1; i++)
                {
                    if (!char.IsDigit(endValue[i]))
                    {
                        string exceptionMessage = DomainResourceManager.GetString(8211);
                        exceptionMessage = FormatExceprtionMessage(startValue.Length + 1 + charToSymbolPositionIndex[i], exceptionMessage);

                        throw new DiscConditionParserException(exceptionMessage);
                    }
                }
                
                // Stripping the parentheses leaves raw digit strings, and an empty side becomes
                // null, meaning an open bound. The bounds are stored as strings, not numbers:
                // "(10,)" gives "10" and null.
                startValue = startValue.Trim('(');
                endValue = endValue.Trim(')');

                if (startValue.Length == 0)
                {
                    startValue = null;
                }

                if (endValue.Length == 0)
                {
                    endValue = null;
                }
                
                result.BoundsInfo.Add(new DiscConditionBoundInfo(startValue));
                result.BoundsInfo.Add(new DiscConditionBoundInfo(endValue));

                return result;
            }

            /// <summary>
            /// Возвращает часть условия, которая содержит один параметр.
            /// </summary>
            /// <param name="discConditionType">Тип возвращаемой части условия.</param>
            /// <returns>Часть условия.</returns>
            private DiscCondition CreateOneParametersCondition(DiscConditionType discConditionType)
            {
                // Uses the same body reading and shape checks as the two-bound reader, but the
                // whole inner text must be digits with no comma. "(123)" gives "123", "()" throws
                // 8212 and "(1,2)" throws 8213 at the comma.
                DiscCondition result = new DiscCondition(discConditionType);
                string totalExpretionCondition = string.Empty;
                Dictionary<int, int> intToSymbolPositionMap = new Dictionary<int, int>();

                int condStartPosition = GetCurrentSymbolPosition();

                while (!ExpressionEndWasReached)
                {
                    char currentSymbol = MoveToNextSymbol();
                    totalExpretionCondition += currentSymbol.ToString();

                    intToSymbolPositionMap.Add(totalExpretionCondition.Length - 1, GetCurrentSymbolPosition());

                    if (currentSymbol != ')')
                    {
                        continue;
                    }

                    break;
                }

                int condStringLength = totalExpretionCondition.Length;

                if (condStringLength == 0)
                {
                    string exceptionMessage = DomainResourceManager.GetString(8204);
                    exceptionMessage = FormatExceprtionMessage(condStartPosition + 1, exceptionMessage);

                    throw new DiscConditionParserException(exceptionMessage);
                }

                if (totalExpretionCondition.IndexOf('(') != 0)
                {
                    string exceptionMessage = DomainResourceManager.GetString(8205);
                    exceptionMessage = FormatExceprtionMessage(condStartPosition + 1, exceptionMessage);

                    throw new DiscConditionParserException(exceptionMessage);
                }

                if (totalExpretionCondition.IndexOf(')') != condStringLength - 1)
                {
                    string exceptionMessage = DomainResourceManager.GetString(8206);
                    exceptionMessage = FormatExceprtionMessage(intToSymbolPositionMap[condStringLength - 1] + 1, exceptionMessage);

                    throw new DiscConditionParserException(exceptionMessage);
                }

                if (totalExpretionCondition.Trim(new char[] { '(', ')' }).Length == 0)
                {
                    string exceptionMessage = DomainResourceManager.GetString(8212);
                    int openParenthesisPosition = totalExpretionCondition.IndexOf('(');
                    exceptionMessage = FormatExceprtionMessage(intToSymbolPositionMap[openParenthesisPosition] + 1, exceptionMessage);

                    throw new DiscConditionParserException(exceptionMessage);
                }

                string condValue = totalExpretionCondition;

                // The loop skips the '(' at index 0 and the ')' at the last index. The map is used
                // directly with i because the body string still starts with '('.
                for (int i = 1; i < condValue.Length - 1; i++)
                {
                    if (!char.IsDigit(condValue[i]))
                    {
                        string exceptionMessage = DomainResourceManager.GetString(8213);
                        exceptionMessage = FormatExceprtionMessage(intToSymbolPositionMap[i], exceptionMessage);

                        throw new DiscConditionParserException(exceptionMessage);
                    }
                }

                condValue = condValue.Trim(new char[] { '(', ')' });
                result.BoundsInfo.Add(new DiscConditionBoundInfo(condValue));

                return result;
            }

            /// <summary>
            /// Возвращает часть условия, которая содержит много параметров.
            /// </summary>
            /// <param name="discConditionType">Тип возвращаемой части условия.</param>
            /// <returns>Часть условия.</returns>
            private DiscCondition CreateManyParametersCondition(DiscConditionType discConditionType)
            {
                // Reads a list of digit groups separated by single non-digit characters:
                // "(1,22,3)" gives the bounds "1", "22" and "3", each stored as a string.
                DiscCondition result = new DiscCondition(discConditionType);
                string totalExpretionCondition = string.Empty;
                Dictionary<int, int> intToSymbolPositionMap = new Dictionary<int, int>();

                int condStartPosition = GetCurrentSymbolPosition();

                while (!ExpressionEndWasReached)
                {
                    char currentSymbol = MoveToNextSymbol();
                    totalExpretionCondition += currentSymbol.ToString();

                    intToSymbolPositionMap.Add(totalExpretionCondition.Length - 1, GetCurrentSymbolPosition());

                    if (currentSymbol != ')')
                    {
                        continue;
                    }

                    break;
                }

                int condStringLength = totalExpretionCondition.Length;

                if (condStringLength == 0)
                {
                    // This branch uses a literal message instead of resource 8204, but reports the
                    // same position as the other readers.
                    string exceptionMessage = FormatExceprtionMessage(condStartPosition + 1, "Отсутствует тело условия скидки.");
                    throw new DiscConditionParserException(exceptionMessage);
                }

                if (totalExpretionCondition.IndexOf('(') != 0)
                {
                    string exceptionMessage = DomainResourceManager.GetString(8205);
                    exceptionMessage = FormatExceprtionMessage(condStartPosition + 1, exceptionMessage);

                    throw new DiscConditionParserException(exceptionMessage);
                }

                if (totalExpretionCondition.IndexOf(')') != condStringLength - 1)
                {
                    string exceptionMessage = DomainResourceManager.GetString(8206);
                    exceptionMessage = FormatExceprtionMessage(intToSymbolPositionMap[condStringLength - 1] + 1, exceptionMessage);

                    throw new DiscConditionParserException(exceptionMessage);
                }

                // Trimming ',' as well as the parentheses catches bodies made only of separators,
                // such as "(,,)", which throw 8214.
                if (totalExpretionCondition.Trim(new char[] { '(', ')', ',' }).Length == 0)
                {
                    string exceptionMessage = DomainResourceManager.GetString(8214);
                    int openParenthesisPosition = totalExpretionCondition.IndexOf('(');
                    exceptionMessage = FormatExceprtionMessage(intToSymbolPositionMap[openParenthesisPosition] + 1, exceptionMessage);

                    throw new DiscConditionParserException(exceptionMessage);
                }

                totalExpretionCondition = totalExpretionCondition.Trim(new char[] { '(', ')' });

                bool previousCharWasNumber = false;

                // The first and last characters must be digits, and a non-digit may not follow
                // another non-digit. So "(,1)", "(1,)" and "(1,,2)" throw 8213. The map is read at
                // i + 1 because the leading '(' has been trimmed off.
                for (int i = 0; i < totalExpretionCondition.Length; i++)
                {
                    bool isCharInFirstPosition = i == 0;
                    bool isCharInLastPosition = i == totalExpretionCondition.Length - 1;
                    bool isCharACondition = char.IsDigit(totalExpretionCondition[i]);

                    if ((isCharInFirstPosition || isCharInLastPosition) && !isCharACondition)
                    {
                        string exceptionMessage = DomainResourceManager.GetString(8213);
                        exceptionMessage = FormatExceprtionMessage(intToSymbolPositionMap[i + 1], exceptionMessage);

                        throw new DiscConditionParserException(exceptionMessage);
                    }

                    if (!previousCharWasNumber && !isCharACondition)
                    {
                        string exceptionMessage = DomainResourceManager.GetString(8213);
                        exceptionMessage = FormatExceprtionMessage(intToSymbolPositionMap[i + 1], exceptionMessage);

                        throw new DiscConditionParserException(exceptionMessage);
                    }

                    previousCharWasNumber = isCharACondition;
                }                

                // After validation, Split on ',' gives one bound per digit group, in input order.
                string[] condValues = totalExpretionCondition.Split(',');

                foreach (string condValue in condValues)
                {
                    result.BoundsInfo.Add(new DiscConditionBoundInfo(condValue));
                }

                return result;
            }

            /// <summary>
            /// Возвращает часть условия, которая содержит много параметров.
            /// </summary>
            /// <param name="discConditionType">Тип возвращаемой части условия.</param>
            /// <returns>Часть условия.</returns>
            private DiscCondition CreateArtSetParametersCondition(DiscConditionType discConditionType)
            {
                // Runs the same body reading and shape checks as the list reader, and returns a
                // condition that carries only its type, with no entries in BoundsInfo.
                DiscCondition result = new DiscCondition(discConditionType);
                string totalExpretionCondition = string.Empty;
                Dictionary<int, int> intToSymbolPositionMap = new Dictionary<int, int>();

                int condStartPosition = GetCurrentSymbolPosition();

                while (!ExpressionEndWasReached)
                {
                    char currentSymbol = MoveToNextSymbol();
                    totalExpretionCondition += currentSymbol.ToString();

                    intToSymbolPositionMap.Add(totalExpretionCondition.Length - 1, GetCurrentSymbolPosition());

                    if (currentSymbol != ')')
                    {
                        continue;
                    }

                    break;
                }

                int condStringLength = totalExpretionCondition.Length;

                if (condStringLength == 0)
                {
                    string exceptionMessage = FormatExceprtionMessage(condStartPosition + 1, "Отсутствует тело условия скидки.");
                    throw new DiscConditionParserException(exceptionMessage);
                }

                if (totalExpretionCondition.IndexOf('(') != 0)
                {
                    string exceptionMessage = DomainResourceManager.GetString(8205);
                    exceptionMessage = FormatExceprtionMessage(condStartPosition + 1, exceptionMessage);

                    throw new DiscConditionParserException(exceptionMessage);
                }

                if (totalExpretionCondition.IndexOf(')') != condStringLength - 1)
                {
                    string exceptionMessage = DomainResourceManager.GetString(8206);
                    exceptionMessage = FormatExceprtionMessage(intToSymbolPositionMap[condStringLength - 1] + 1, exceptionMessage);

                    throw new DiscConditionParserException(exceptionMessage);
                }

                if (totalExpretionCondition.Trim(new char[] { '(', ')', ',' }).Length == 0)
                {
                    string exceptionMessage = DomainResourceManager.GetString(8214);
                    int openParenthesisPosition = totalExpretionCondition.IndexOf('(');
                    exceptionMessage = FormatExceprtionMessage(intToSymbolPositionMap[openParenthesisPosition] + 1, exceptionMessage);

                    throw new DiscConditionParserException(exceptionMessage);
                }

                totalExpretionCondition = totalExpretionCondition.Trim(new char[] { '(', ')' });

                return result;
            }

            /// <summary>
            /// Возвращает следующий символ в выражении.
            /// </summary>
            /// <returns>Следующий символ.</returns>
            private char MoveToNextSymbol()
            {
                // Returns the next non-whitespace character and leaves the cursor just past it, so
                // GetCurrentSymbolPosition then equals that character's 1-based position. The
                // caller must make sure the end has not been reached, or indexing throws. If only
                // whitespace remains, the last whitespace character is returned with the cursor at
                // the end.
                char currentSymbol;

                do
                {
                    currentSymbol = expression[currentSymbolPosition];
                    currentSymbolPosition++;
                }
                while (char.IsWhiteSpace(currentSymbol) && !ExpressionEndWasReached);

                return currentSymbol;
            }

            /// <summary>
            /// Возвращает предыдущий символ в выражений.
            /// </summary>
            /// <returns>Предыдущий символ.</returns>
            private char MoveToPrecedingSymbol()
            {
                // Unreads the last consumed character and any whitespace just before it, returning
                // the character now behind the cursor, or '\0' at the start. For "S (": after '('
                // is read the cursor is 3; it steps to 2, sees ' ' at index 1, steps to 1, sees
                // 'S' and stops. The next MoveToNextSymbol skips the space and reads '(' again.
                char currentSymbol;

                do
                {
                    if (currentSymbolPosition > 0)
                        currentSymbolPosition--;

                    if (currentSymbolPosition > 0)
                        currentSymbol = expression[currentSymbolPosition - 1];
                    else
                        currentSymbol = '\0';
                }
                while (char.IsWhiteSpace(currentSymbol) && !ExpressionEndWasReached);

                return currentSymbol;
            }

            /// <summary>
            /// Возвращает позицию текущего символа в выражении.
            /// </summary>
            /// <returns>Позиция текущего символа.</returns>
            private int GetCurrentSymbolPosition()
            {
                // The cursor is the index of the next unread character, which is also the count of
                // characters consumed.
                return currentSymbolPosition;
            }

            /// <summary>
            /// Форматирует сообщение об ошибке в соответствии с позицией текущего символа в выражении.
            /// </summary>
            /// <param name="message">Сообщение об ошибке.</param>
            /// <returns>Сообщение об ошибке с форматированным указателем на место ошибки.</returns>
            private string FormatExceprtionMessage(string message)
            {
                // Appends " Pos - N" using the live cursor, the position just after the last
                // symbol read.
                string position = string.Format("Pos - {0}", currentSymbolPosition);
                return message + " " + position;
            }

            /// <summary>
            /// Форматирует сообщение об ошибке в соответствии с позицией текущего символа в выражении.
            /// </summary>
            /// <param name="message">Сообщение об ошибке.</param>
            /// <param name="postion">Заменяет позицию текущего символа в выражении.</param>
            /// <returns>Сообщение об ошибке с форматированным указателем на место ошибки.</returns>
            private string FormatExceprtionMessage(int postion, string message)
            {
                // Same suffix, but the caller supplies the position, taken from the symbol map or
                // a saved cursor.
                string position = string.Format("Pos - {0}", postion);
                return message + " " + position;
            }

            /// <summary>
            /// Флаг, отражающий был ли достигнут конец выражения.
            /// </summary>
            private bool ExpressionEndWasReached
            {
                get
                {
                    // The end is reached once the cursor is at or past the length. Reading steps
                    // one character at a time with this test, so the cursor never passes the
                    // length.
                    return currentSymbolPosition >= expression.Length;
                }
            }

            // Выражение, подлежащее разбору.
            private string expression;
            
            // Позиция текущего символа в выражении.
            private int currentSymbolPosition;

            // Парсер образцов.
            private PatternMatcher patternMatcher;

        }

        #endregion

        #region Класс, осуществляющий конвертацию образцов

        /// <summary>
        /// Осуществляет конвертацию образцов.
        /// </summary>
        private class PatternMatcher
        {
            /// <summary>
            /// Создает объект класса <see cref="PatternMatcher"/>.
            /// </summary>
            public PatternMatcher()
            {
                // The tables are static fields, so every construction replaces them with freshly
                // filled dictionaries that all instances share. The static constructor of
                // DiscDataConverter creates two instances, one inside the parser; the last one
                // filled is used, with identical contents.
                conditionPrefixComparisonTable = new Dictionary<DiscConditionType, string>();
                operationStringComparisonTable = new Dictionary<Operation, string>();
                prefixConditionComparisonTable = new Dictionary<string, DiscConditionType>();
                stringOperationComparisonTable = new Dictionary<string, Operation>();

                PopulateComparisonTables();
            }

            /// <summary>
            /// Заполняет таблицы сопоставлений.
            /// </summary>
            private void PopulateComparisonTables()
            {
                // Write direction: one prefix per type. N and W are empty because N is stored as
                // empty text and W is written as a bare parenthesised group. NN has no entry, so
                // GetPrefixByConditionType throws for it.
                conditionPrefixComparisonTable.Add(DiscConditionType.S, "S");
                conditionPrefixComparisonTable.Add(DiscConditionType.Q, "Q");
                conditionPrefixComparisonTable.Add(DiscConditionType.C, "C");
                conditionPrefixComparisonTable.Add(DiscConditionType.R, "R");
                conditionPrefixComparisonTable.Add(DiscConditionType.G, "G");
                conditionPrefixComparisonTable.Add(DiscConditionType.T, "T");
                conditionPrefixComparisonTable.Add(DiscConditionType.N, String.Empty);
                conditionPrefixComparisonTable.Add(DiscConditionType.W, String.Empty);


                // NONE maps to an empty string, which ConditionToConditionField writes after the
                // last part of a W with no padding spaces.
                operationStringComparisonTable.Add(Operation.AND, "&");
                operationStringComparisonTable.Add(Operation.OR, "|");
                operationStringComparisonTable.Add(Operation.NONE, String.Empty);


                // Read direction: letter types are accepted in both cases, W only in upper case,
                // and the empty string maps to N. "N" and "n" map to NN, not to N. A new type
                // needs entries in both directions to round-trip.
                prefixConditionComparisonTable.Add("S", DiscConditionType.S);
                prefixConditionComparisonTable.Add("s", DiscConditionType.S);

                prefixConditionComparisonTable.Add("Q", DiscConditionType.Q);
                prefixConditionComparisonTable.Add("q", DiscConditionType.Q);

                prefixConditionComparisonTable.Add("C", DiscConditionType.C);
                prefixConditionComparisonTable.Add("c", DiscConditionType.C);

                prefixConditionComparisonTable.Add("R", DiscConditionType.R);
                prefixConditionComparisonTable.Add("r", DiscConditionType.R);

                prefixConditionComparisonTable.Add("G", DiscConditionType.G);
                prefixConditionComparisonTable.Add("g", DiscConditionType.G);

                prefixConditionComparisonTable.Add("T", DiscConditionType.T);
                prefixConditionComparisonTable.Add("t", DiscConditionType.T);

                prefixConditionComparisonTable.Add("W", DiscConditionType.W);

                prefixConditionComparisonTable.Add(String.Empty, DiscConditionType.N);
                
                prefixConditionComparisonTable.Add("N", DiscConditionType.NN);
                prefixConditionComparisonTable.Add("n", DiscConditionType.NN);


                stringOperationComparisonTable.Add("&", Operation.AND);
                stringOperationComparisonTable.Add("|", Operation.OR);
                stringOperationComparisonTable.Add(String.Empty, Operation.NONE);
            }

            /// <summary>
            /// Возвращает тип условия по префиксу из  образца.
            /// </summary>
            /// <param name="prefix">Префикс из образца.</param>
            /// <returns>Тип условия скидки.</returns>
            public DiscConditionType GetConditionTypeByPrefix(string prefix)
            {
                // An unknown prefix throws PatternMatcherException, with resource 8250 formatted
                // with the prefix. The parser catches it and adds a position.
                if (!prefixConditionComparisonTable.ContainsKey(prefix))
                {
                    string message = DomainResourceManager.GetString(8250);
                    message = String.Format(message, prefix);

                    throw new PatternMatcherException(message);
                }

                return prefixConditionComparisonTable[prefix];
            }

            /// <summary>
            /// Возвращает тип операции по строковому представлению образца.
            /// </summary>
            /// <param name="str">Строковое представление операции из образца.</param>
            /// <returns>Тип операции скидки.</returns>
            public Operation GetOperationByString(string str)
            {
                if (!stringOperationComparisonTable.ContainsKey(str))
                {
                    string message = DomainResourceManager.GetString(8251);
                    message = String.Format(message, str);

                    throw new PatternMatcherException(message);
                }

                return stringOperationComparisonTable[str];
            }

            /// <summary>
            /// Возвращает префикс из образца по типу условия.
            /// </summary>
            /// <param name="condType">Тип условия скидки.</param>
            /// <returns>Префикс из образца.</returns>
            public string GetPrefixByConditionType(DiscConditionType condType)
            {
                // Types without an entry, currently NN, throw PatternMatcherException with
                // resource 8252 formatted with the type name.
                if (!conditionPrefixComparisonTable.ContainsKey(condType))
                {
                    string message = DomainResourceManager.GetString(8252);
                    message = String.Format(message, condType.ToString());

                    throw new PatternMatcherException(message);
                }

                return conditionPrefixComparisonTable[condType];
            }

            /// <summary>
            /// Возвращает строковое представление операции из образца по типу операции.
            /// </summary>
            /// <param name="operation">Тип операции.</param>
            /// <returns>Строковое представление операции из образца.</returns>
            public string GetStringByOperation(Operation operation)
            {
                // All three Operation values have entries, so this throws only for an undefined
                // value, using resource 8251.
                if (!operationStringComparisonTable.ContainsKey(operation))
                {
                    string message = DomainResourceManager.GetString(8251);
                    message = String.Format(message, operation.ToString());

                    throw new PatternMatcherException(message);
                }

                return operationStringComparisonTable[operation];
            }

            /// <summary>
            /// Таблица сопоставлений префиксов типа условия и типа условия.
            /// </summary>
            private static Dictionary<DiscConditionType, string> conditionPrefixComparisonTable;

            /// <summary>
            /// Таблица сопоставлений типа операции и строкового представления операции.
            /// </summary>
            private static Dictionary<Operation, string> operationStringComparisonTable;

            /// <summary>
            /// Таблица сопоставлений префикса и типа условия.
            /// </summary>
            private static Dictionary<string, DiscConditionType> prefixConditionComparisonTable;

            /// <summary>
            /// Таблица сопоставлений строкового представления операции и типа операции.
            /// </summary>
            private static Dictionary<string, Operation> stringOperationComparisonTable;

        }

        #endregion

        /// <summary>
        /// Maps each single Days flag to its short display name. It is filled once in the static
        /// constructor and read only by DateToInfoString.
        /// </summary>
        private static Hashtable dayShortNames = new Hashtable();
        
        static DiscDataConverter()
        {
            // These resource lookups run once, when the class is first used. A failure here would
            // surface as a TypeInitializationException on any later call.
            dayShortNames[Days.Monday] = DomainResourceManager.GetString(2971);
            dayShortNames[Days.Tuesday] = DomainResourceManager.GetString(2972);
            dayShortNames[Days.Wednesday] = DomainResourceManager.GetString(2973);
            dayShortNames[Days.Thursday] = DomainResourceManager.GetString(2974);
            dayShortNames[Days.Friday] = DomainResourceManager.GetString(2975);
            dayShortNames[Days.Saturday] = DomainResourceManager.GetString(2976);
            dayShortNames[Days.Sunday] = DomainResourceManager.GetString(2977);
            
            // The parser is created after the day names. Every public method uses this one
            // instance and this one matcher, so the parser cursor is shared class-wide.
            discConditionParser = new DiscConditionParser();
            patternMatcher = new PatternMatcher();
        }

        // Парсер условий.
        static DiscConditionParser discConditionParser;

        // Конвертер образцов.
        static PatternMatcher patternMatcher;
    }
}
