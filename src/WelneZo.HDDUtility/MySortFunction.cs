/*
 * Orders job objects for a sortable list by one named property, read through reflection from
 * AbstractJobInformation, whose value is a DataTypeValuePair holding the data to compare. The
 * constructor fixes the property name and direction. Compare then finds the property, compares the
 * two held values by their runtime type, and places a null value after a non-null one. It then
 * breaks ties by JobId and finally flips the sign for descending order. Values whose types differ,
 * or are not string, UInt16, DateTime or TimeSpan, compare as equal before the JobId tie-break.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace WelneZo.HDDUtility
{
	/// <summary>
	/// カスタムソート用クラス
	/// </summary>
	class MySortFunction : IComparer
	{
		/// <summary>
		/// Applied last in Compare, after the JobId tie-break, so a descending sort reverses ties
		/// as well.
		/// </summary>
		private ListSortDirection _direction;
		/// <summary>
		/// Property name on AbstractJobInformation, matched case-sensitively by Type.GetProperty.
		/// </summary>
		private string _key;

		public MySortFunction(ListSortDirection direction,string keyName )
		{
			this._direction = direction;
			this._key = keyName;
		}

        /// <summary>
        /// Returns a negative number when x sorts before y, a positive one when after, and zero
        /// when they are equal.
        /// </summary>
        public int Compare(object x, object y)
        {
            int compareResult = 0;

            System.Type jobType = typeof(AbstractJobInformation);
            // Resolved on every call against the base type, not the runtime types of x and y.
            System.Reflection.PropertyInfo memberInfo = jobType.GetProperty(this._key);
            
			if (memberInfo != null)
			{
                // The as casts give null for a value that is not a DataTypeValuePair; the result
                // then stays 0 and only the JobId tie-break decides.
                DataTypeValuePair compareX = memberInfo.GetValue(x, null) as DataTypeValuePair;
                DataTypeValuePair compareY = memberInfo.GetValue(y, null) as DataTypeValuePair;

				if (compareX != null && compareY != null)
				{
                    // NULL値は比較対象とならないため、別途処理
					if (compareX.JobDataValue != null && compareY.JobDataValue != null)
                    {
                        var compareXType = compareX.JobDataValue.GetType();
                        var compareYType = compareY.JobDataValue.GetType();

                        if (compareXType == typeof(string) && compareYType == typeof(string))
                        {
                            // string.Compare with two arguments compares under the current
                            // culture.
                            compareResult = string.Compare((string)compareX.JobDataValue, (string)compareY.JobDataValue); 
                        }                        
                        else if (compareXType == typeof(System.UInt16) && compareYType == typeof(System.UInt16))
                        {
                            // Both operands widen to int, so the difference cannot overflow: for 5
                            // and 300 the result is -295, putting x first when ascending.
                            compareResult = (UInt16)compareX.JobDataValue - (UInt16)compareY.JobDataValue;
                        }
                        else if (compareXType == typeof(System.DateTime) &&
                            compareYType == typeof(System.DateTime))
                        {
                            var nullableDateX = compareX.JobDataValue as Nullable<DateTime>;

                            if (nullableDateX != null)
                            {
                                var nullableDateY
                                   = compareY.JobDataValue as Nullable<DateTime>;

                                if (nullableDateY != null)
                                {
                                    // Earlier dates sort first when ascending.
                                    compareResult = Comparer.DefaultInvariant.Compare(nullableDateX, nullableDateY);
                                    //比較対象がNULL値ならば、値の大小を調べずにNULL値判定を行う 
                                    //両方のNULLの場合は今のところ同じ扱いとしている。 
                                }
                                else
                                {
                                    compareResult = 1;   //compareXのほうが値は大きい 
                                }
                            }
                            else
                            {
                                var nullableDateY = compareY.JobDataValue as Nullable<DateTime>;
                                if (nullableDateY != null)
                                {
                                    compareResult = -1;  //compareYのほうが値は大きい 
                                }
                                else
                                {
                                    compareResult = 0;
                                }
                            }
                        }
                        else if (compareXType == typeof(System.TimeSpan) &&
                           compareYType == typeof(System.TimeSpan))
                        {
                            // Same scheme as the DateTime branch: shorter durations sort first
                            // when ascending.
                            var nullableTimeSpanX = compareX.JobDataValue as Nullable<TimeSpan>;

                            if (nullableTimeSpanX != null)
                            {
                                var nullableTimeSpanY = compareY.JobDataValue as Nullable<TimeSpan>;

                                if (nullableTimeSpanY != null)
                                {
                                    compareResult = Comparer.DefaultInvariant.Compare(nullableTimeSpanX, nullableTimeSpanY);
                                    //比較対象がNULL値ならば、値の大小を調べずにNULL値判定を行う 
                                    //両方のNULLの場合は今のところ同じ扱いとしている。 
                                }
                                else
                                {
                                    compareResult = 1;   //compareXのほうが値は大きい 
                                }
                            }
                            else
                            {
                                var nullableTimeSpanY = compareY.JobDataValue as Nullable<TimeSpan>;
                                if (nullableTimeSpanY != null)
                                {
                                    compareResult = -1;  //compareYのほうが値は大きい 
                                }
                                else
                                {
                                    compareResult = 0;
                                }
                            }
                        }
                    }
                    else
                    {
						// With exactly one null, the null side counts as larger, so empty values
						// go to the end of an ascending list and, after the sign flip below, to
						// the start of a descending one.
						if (compareX.JobDataValue == null && compareY.JobDataValue != null)
						{
							compareResult = 1;//compareXのほうが値は大きい 
						}
						else if (compareX.JobDataValue == null && compareY.JobDataValue == null)
						{
							compareResult = 0;
						}
						else if (compareX.JobDataValue != null && compareY.JobDataValue == null)
						{
							compareResult = -1;//compareYのほうが値は大きい 
						}
					}
                }

                // Equal keys fall back to JobId so the order does not depend on the sort
                // algorithm. This includes two nulls and mismatched or unhandled types. For JobIds
                // 7 and 3 the result becomes 1.
                if (compareResult == 0)
                {
                    var jobX = x as AbstractJobInformation;
                    var jobY = y as AbstractJobInformation;

                    if (jobX != null && jobY != null)
                    {
                        if (jobX.JobId > jobY.JobId)
                        {
                            compareResult = 1;
                        }
                        else if (jobX.JobId < jobY.JobId)
                        {
                            compareResult = -1;
                        }
                        else
                        {
                            compareResult = 0;
                        }
                    }
                }

                // Negating reverses every outcome, including the tie-break, e.g. -295 becomes 295,
                // so the larger UInt16 value comes first.
                if (this._direction == ListSortDirection.Descending)
				{
                    //降順並び替えの場合
                    compareResult = -compareResult;
				}
			}

			// Still 0 here when no property matched _key, since both the tie-break and the
			// direction flip sit inside that check.
			return compareResult;
		}
	}
}
