/*
 * Defines the exception types of the domain layer, each derived from SaManagerDomainException so
 * that a single catch of the base handles any of them. Most types repeat the three usual
 * constructors (none, message, and message plus inner exception) and add no state or behaviour of
 * their own. DiscTimeException differs by offering only the message form.
 */
using System;

namespace QuaneRen.MP2003.SAManager.Domain {
	/// <summary>
	/// Base class for all domains exeptions
	/// </summary>
	public class SaManagerDomainException : Exception {
		/// <summary>
		/// The parameterless form leaves Message to the default text supplied by System.Exception.
		/// </summary>
		public SaManagerDomainException() {
		}

		public SaManagerDomainException(string message) : base(message) {
		}

		/// <summary>
		/// Keeps the original failure as InnerException, so the cause is not lost when it is
		/// rethrown as a domain type.
		/// </summary>
		public SaManagerDomainException(string message, Exception innerException) : base(message, innerException) {
		}
	}

	/// <summary>
	///   Base class for all exceptions that occured during execution of an DomainServerPolicies' commands.
	/// </summary>
	public class ServerPolicyException : SaManagerDomainException {
		public ServerPolicyException() {
		}

		public ServerPolicyException(string message) : base(message) {
		}

		public ServerPolicyException(string message, Exception innerException) : base(message, innerException) {
		}
	}

	public class UserPrivilegesException : SaManagerDomainException {

		public UserPrivilegesException() {
		}

		public UserPrivilegesException(string message) : base(message) {
		}

		public UserPrivilegesException(string message, Exception innerException) : base(message, innerException) {
		}
	}

	public class DiscConditionException : SaManagerDomainException {

		public DiscConditionException() {
		}

		public DiscConditionException(string message) : base(message) {
		}

		public DiscConditionException(string message, Exception innerException) : base(message, innerException) {
		}
	}

	/// <summary>
	/// Only a message constructor exists, so it cannot wrap an inner exception; DiscTime's
	/// StartTime and EndTime throw it with the resource text under key 3000.
	/// </summary>
	public class DiscTimeException:SaManagerDomainException {
		public DiscTimeException(string message):base(message) {
		}

	}

	/// <summary>
	/// Thrown by DiscDate's StartDate, EndDate and Days getters, with the message looked up under
	/// resource key 3050 or 3051.
	/// </summary>
	public class DiscDateException:SaManagerDomainException {
		public DiscDateException() {
		}

		public DiscDateException(string message) : base(message) {
		}

		public DiscDateException(string message, Exception innerException) : base(message, innerException) {
		}
	}

	public class DirInfoException : SaManagerDomainException {
		public DirInfoException() {
		}

		public DirInfoException(string message) : base(message) {
		}

		public DirInfoException(string message, Exception innerException) : base(message, innerException) {
		}
	}

	public class DiscDataConverterException : SaManagerDomainException {
		public DiscDataConverterException() {
		}

		public DiscDataConverterException(string message) : base(message) {
		}

		public DiscDataConverterException(string message, Exception innerException) : base(message, innerException) {
		}
	}

	public class PatternMatcherException : SaManagerDomainException {
		public PatternMatcherException() {
		}

		public PatternMatcherException(string message) : base(message) {
		}

		public PatternMatcherException(string message, Exception innerException) : base(message, innerException) {
		}
	}


	/// <summary>
	/// Separate from DiscConditionException; both derive directly from the domain base, so catching
	/// one does not catch the other.
	/// </summary>
	public class DiscConditionParserException : SaManagerDomainException {
		public DiscConditionParserException() {}

		public DiscConditionParserException(string message) : base(message) {}

		public DiscConditionParserException(string message, Exception innerException) : base(message, innerException) {}
	}

	public class SAManagerProfileException : SaManagerDomainException {
		public SAManagerProfileException() {}

		public SAManagerProfileException(string message) : base(message) {}

		public SAManagerProfileException(string message, Exception innerException) : base(message, innerException) {}
	}

	public class InputDeviceDriversManagerException : SaManagerDomainException {
		public InputDeviceDriversManagerException() {}

		public InputDeviceDriversManagerException(string message) : base(message) {}

		public InputDeviceDriversManagerException(string message, Exception innerException) : base(message, innerException) {}
	}

	/// <summary>
	/// Like its siblings, adds nothing to the base, so handlers can tell these failures apart only
	/// by type and message.
	/// </summary>
	public class DBManagerException : SaManagerDomainException {
		public DBManagerException() {}

		public DBManagerException(string message) : base(message) {}

		public DBManagerException(string message, Exception innerException) : base(message, innerException) {}
	}
}
