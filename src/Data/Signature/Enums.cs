/*
 * Status and alignment enums for signature envelopes, recipients and forms; negative values mark
 * states such as draft, none or expired.
 */
namespace Groupdocs.Data.Signature
{
	public enum EnvelopeRecipientStatus
	{
		Expired = -2,
		None = -1,
		Waiting = 0,
		Notified = 1,
		Delegated = 2,
		Rejected = 3,
		Signed = 4,
	}

	public enum EnvelopeStatus
	{
		Draft = -1,
		Annotation = 0,
		Inprogress = 1,
		Expired = 2,
		Canceled = 3,
		Failed = 4,
		Completed = 5,
		Archived = 6,
		Scheduled = 99,
	}

	public enum FieldAlignmentType
	{
		Left = 0,
		Center = 1,
		Right = 2,
		Justify = 3
	}

	/// <summary>
	/// Values start at 1, so default(FormParticipantStatus) is 0 and matches no named member.
	/// </summary>
	public enum FormParticipantStatus
	{
		Scheduled = 1,
		Completed = 2,
		Failed = 3
	}

	public enum FormStatus
	{
		Draft = -1,
		Inprogress = 1,
		Completed = 2,
		Archived = 3,
		Scheduled = 99,
	}
}
