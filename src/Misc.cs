/*
 * Holds the value objects that describe a discount: its condition with a list of bounds, its
 * value, the hours it applies and the dates it applies. DiscTime and DiscDate are tagged with a
 * type chosen by the constructor used. Their getters check that tag and throw DiscTimeException or
 * DiscDateException, with a localized message from DomainResourceManager, when a field the tag
 * leaves unset is read. Callers should therefore check Type before reading the other properties.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.SAManager.Domain {
	public class DiscValueTypePrefix {
		/// <summary>
		/// One-character markers kept as strings; the class has only these constants.
		/// </summary>
		public const string PercentageDisc="%";	

		public const string AbsoluteDisc="$";

		public const string SpecialPrcLevel="L";

		public const string SuperAbsoluteDisc="A";
	}

	/// <summary>
	///  Class describing all needed Info that represents a discount
	/// </summary>
	public class DiscCondition {
		private DiscConditionType type;

		private List<DiscConditionBoundInfo> boundsList;

		public DiscCondition(DiscConditionType type) {
			this.type = type;
			boundsList = new List<DiscConditionBoundInfo>();
		}

		/// <summary>
		/// Created empty in the constructor and handed out as the same list, so callers add bounds
		/// by mutating BoundsInfo directly.
		/// </summary>
		public List<DiscConditionBoundInfo> BoundsInfo {
			get { return boundsList; }
		}

		public DiscConditionType Type {
			get { return type; }
		}
	}

	public class DiscConditionBoundInfo {
		private object bound;
		private Operation operation;

		public DiscConditionBoundInfo(object bound, Operation operation) {
			this.bound = bound;
			this.operation = operation;
		}

		/// <summary>
		/// A bound given without an operation is stored with Operation.NONE.
		/// </summary>
		public DiscConditionBoundInfo(object bound) : this(bound, Operation.NONE) {}

		public object Bound {
			get { return bound; }
			set { bound = value; }
		}

		public Operation Operation {
			get { return operation; }
			set { operation = value; }
		}
	}

	/// <summary>
	/// Class that describes disc value
	/// </summary>
	public class DiscValue {
		private DiscValueType _type;
		/// <summary>
		/// Unsigned, so a negative value cannot be stored; neither field can change after
		/// construction.
		/// </summary>
		private uint _value;

		public DiscValue(DiscValueType type, uint value) {
			_type = type;
			_value = value;
		}

		public DiscValueType Type {
			get { return _type; }
		}

		public uint Value {
			get { return _value; }
		}
	}

	/// <summary>
	/// Class of object that represents some time interval
	/// or symbolizes 24 hours
	/// </summary>
	public class DiscTime {
		private DateTime? startTime;
		private DateTime? endTime;

		private DiscTimeType discTimeType;

		/// <summary>
		/// No check that startTime precedes endTime; both are stored as given.
		/// </summary>
		public DiscTime(DateTime startTime, DateTime endTime) {
			this.startTime = startTime;
			this.endTime = endTime;

			this.discTimeType = DiscTimeType.Fixed;
		}

		public DiscTime() {
			// Both times stay null, and the getters below refuse to read them for this type.
			this.startTime = this.endTime = null;

			this.discTimeType = DiscTimeType.TwentyFourHours;
		}

		public DateTime StartTime {
			get {
				// The guard keeps Value from being called on the null field left by the
				// parameterless constructor, which would throw InvalidOperationException instead.
				if (discTimeType == DiscTimeType.TwentyFourHours) {
					string exceptionMessage = DomainResourceManager.GetString(3000);
					throw new DiscTimeException(exceptionMessage);
				}
				return startTime.Value;
			}
		}

		public DateTime EndTime {
			get {
				if (discTimeType == DiscTimeType.TwentyFourHours) {
					string exceptionMessage = DomainResourceManager.GetString(3000);
					throw new DiscTimeException(exceptionMessage);
				}
				return endTime.Value;
			}
		}

		public DiscTimeType Type {
			get { return discTimeType; }
		}
	}

	/// <summary>
	/// Class of objects that represents some date value
	/// Possible object types: Period, Dayof week or NoSpecification
	/// </summary>
	public class DiscDate {
		private DiscDateType type;

		private DateTime? startDate, endDate;
		private Days? days;

		/// <summary>
		/// Either date may be null here, and StartDate and EndDate then return that null rather
		/// than throwing.
		/// </summary>
		public DiscDate(DateTime? startDate, DateTime? endDate):
			this(startDate,endDate,DiscDateType.P,null){
		}
		public DiscDate(Days days):
			this(null,null,DiscDateType.I,days){
		}

		public DiscDate():this(null,null,DiscDateType.N,null) {}

		/// <summary>
		/// Auxiliary Constructor only for internal usage
		/// </summary>
		private DiscDate(DateTime? startDate,DateTime? endDate,DiscDateType type,Days? days) {
			this.startDate=startDate;
			this.endDate=endDate;
			this.type = type;
			this.days=days;
		}

		public DiscDateType Type {
			get { return type; }
		}

		public DateTime? StartDate {
			get {
				if (type == DiscDateType.I || type == DiscDateType.N) {
					string exceptionMessage = DomainResourceManager.GetString(3050);
					throw new DiscDateException(exceptionMessage);
				}
				return startDate;
			}
		}

		public DateTime? EndDate {
			get {
				if (type == DiscDateType.I || type == DiscDateType.N) {
					string exceptionMessage = DomainResourceManager.GetString(3050);
					throw new DiscDateException(exceptionMessage);
				}
				return endDate;
			}
		}

		public Days Days {
			get {
				if (type == DiscDateType.P || type == DiscDateType.N) {
					string exceptionMessage = DomainResourceManager.GetString(3051);
					throw new DiscDateException(exceptionMessage);
				}
				return days.Value;
			}
		}
	}
}
