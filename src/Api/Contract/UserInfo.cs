/*
 * Describes one user account for two serializers at once. Each member has an XmlElement name for
 * XmlSerializer and a matching DataMember name for the data-contract serializers, so both wire
 * formats use the same keys. Most settings are nullable, so a member missing from incoming data
 * stays null instead of reading as false or zero. The data contract carries the sign-up and
 * sign-in times only as millisecond counts from Common.DateTimeConstants.Epoch, through two paired
 * properties. ToString builds a display name from the name fields and falls back to the inherited
 * PrimaryEmail.
 */
using System;
using System.Runtime.Serialization;
using System.Web.UI;
using System.Xml;
using System.Xml.Serialization;



namespace Groupdocs.Api.Contract
{
	/// <summary>
	/// The data contract names this element user. The data-contract serializer writes only members
	/// marked DataMember. XmlSerializer writes every public read-write property, and the XmlElement
	/// attribute only renames it. PrimaryEmail, which ToString reads, is inherited from
	/// UserIdentity.
	/// </summary>
	[ DataContract( Name = "user" ) ]	
	public class UserInfo : UserIdentity
	{
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor, because it creates the object
		/// first and then sets each property it reads.
		/// </summary>
		public UserInfo() {}
		
		/// <summary>
		/// ToString reads FirstName and LastName, and when both are null or empty it shows
		/// PrimaryEmail instead, so these two fields decide how the user is displayed.
		/// </summary>
		[XmlElement( "nickname" )]
		[ DataMember( Name = "nickname" ) ]		
		public string NickName { get; set; }
		
		[XmlElement( "firstname" )]
		[ DataMember( Name = "firstname" ) ]		
		public string FirstName { get; set; }
		
		[XmlElement( "lastname" )]
		[ DataMember( Name = "lastname" ) ]		
		public string LastName { get; set; }
		
		/// <summary>
		/// IsRequired = false here and on the members below restates the attribute's default, so a
		/// payload without the element leaves the property null rather than failing.
		/// </summary>
		[XmlElement( "pkey" )]
		[ DataMember( Name = "pkey", IsRequired = false ) ]		
		public string PrivateKey { get; set; }
		
		[XmlElement( "pswd_salt" )]
		[ DataMember( Name = "pswd_salt", IsRequired = false ) ]		
		public string PasswordSalt { get; set; }
		
		[XmlElement( "claimed_id" )]
		[ DataMember( Name = "claimed_id", IsRequired = false ) ]		
		public string ClaimedId { get; set; }
		
		[XmlElement( "token" )]
		[ DataMember( Name = "token", IsRequired = false) ]		
		public string VerificationToken { get; set; }
		
		/// <summary>
		/// A nullable byte, so a supplied value must fit in 0 to 255. A larger number in the
		/// payload cannot be read into this property.
		/// </summary>
		[XmlElement( "storage" )]
		[ DataMember( Name = "storage", IsRequired = false ) ]		
		public byte? StorageProvider { get; set; }
			
		/// <summary>
		/// Raw image bytes, which both serializers write as base64 text in XML. A null array is
		/// either left out or marked nil, depending on the serializer.
		/// </summary>
		[XmlElement( "photo" )]
		[ DataMember( Name = "photo", IsRequired = false ) ]		
		public byte[] Photo { get; set; }

		/// <summary>
		/// bool? keeps three states: true, false, and null for a value that was not supplied, which
		/// callers can tell apart from false.
		/// </summary>
		[XmlElement( "active" )]
		[ DataMember( Name = "active", IsRequired = false ) ]		
		public bool? IsActivated { get; set; }

		[XmlElement( "trial" )]		
		[ DataMember( Name = "trial", IsRequired = false ) ]		
		public bool? IsOnTrial { get; set; }
		
		/// <summary>
		/// Both serializers match element names letter for letter, so clients must send this key
		/// and the next two exactly as they are written in the attributes.
		/// </summary>
		[XmlElement( "news_eanbled" )]
		[ DataMember( Name = "news_eanbled", IsRequired = false ) ]		
		public bool? NewsletterEnabled { get; set; }
		
		[XmlElement( "alerts_eanbled" )]
		[ DataMember( Name = "alerts_eanbled", IsRequired = false ) ]		
		public bool? AlertsEnabled { get; set; }
		
		[XmlElement( "support_eanbled" )]
		[ DataMember( Name = "support_eanbled", IsRequired = false ) ]		
		public bool? SupportEnabled { get; set; }
		
		[XmlElement( "support_email" )]
		[ DataMember( Name = "support_email", IsRequired = false ) ]		
		public string SupportEmail { get; set; }
		
		[XmlElement( "apps" )]
		[ DataMember( Name = "apps", IsRequired = false ) ]		
		public Common.Applications AllowedApps { get; set; }
		
		/// <summary>
		/// The flags from here to IsViewerRightMouseButtonMenuEnabled are independent nullable
		/// switches, and this class stores them without checking or combining them.
		/// </summary>
		[XmlElement( "annotation_branded" )]
		[ DataMember( Name = "annotation_branded", IsRequired = false ) ]		
		public bool? AnnotationBranded { get; set; }
		
		[XmlElement( "viewer_branded" )]
		[ DataMember( Name = "viewer_branded", IsRequired = false ) ]		
		public bool? ViewerBranded { get; set; }
		
		[XmlElement( "is_real_time_broadcast_enabled" )]
		[ DataMember( Name = "is_real_time_broadcast_enabled", IsRequired = false ) ]		
		public bool? IsRealTimeBroadcastEnabled { get; set; }
		
		[XmlElement( "is_scroll_broadcast_enabled" )]
		[ DataMember( Name = "is_scroll_broadcast_enabled", IsRequired = false ) ]		
		public bool? IsScrollBroadcastEnabled { get; set; }
		
		[XmlElement( "is_zoom_broadcast_enabled" )]
		[ DataMember( Name = "is_zoom_broadcast_enabled", IsRequired = false ) ]		
		public bool? IsZoomBroadcastEnabled { get; set; }
		
		/// <summary>
		/// Like Photo, the logo and cursor images travel as raw bytes, and this class applies no
		/// size or format check.
		/// </summary>
		[XmlElement( "annotation_logo" )]
		[ DataMember( Name = "annotation_logo", IsRequired = false ) ]		
		public byte[] AnnotationLogo { get; set; }
		
		[XmlElement( "pointer_tool_cursor" )]
		[ DataMember( Name = "pointer_tool_cursor", IsRequired = false ) ]		
		public byte[] PointerToolCursor { get; set; }
		
		/// <summary>
		/// An unsigned number with no range check here, so any value from 0 to uint.MaxValue is
		/// accepted, while a negative number in the payload cannot be read into it.
		/// </summary>
		[XmlElement( "annotation_header_options" )]
		[ DataMember( Name = "annotation_header_options", IsRequired = false ) ]		
		public uint? AnnotationHeaderOptions { get; set; }

		[XmlElement( "is_annotation_navigation_widget_enabled" )]
		[ DataMember( Name = "is_annotation_navigation_widget_enabled", IsRequired = false ) ]		
		public bool? IsAnnotationNavigationWidgetEnabled { get; set; }

		[XmlElement( "is_annotation_zoom_widget_enabled" )]
		[ DataMember( Name = "is_annotation_zoom_widget_enabled", IsRequired = false ) ]		
		public bool? IsAnnotationZoomWidgetEnabled { get; set; }

		[XmlElement( "is_annotation_download_widget_enabled" )]
		[ DataMember( Name = "is_annotation_download_widget_enabled", IsRequired = false ) ]		
		public bool? IsAnnotationDownloadWidgetEnabled { get; set; }

		[XmlElement( "is_annotation_print_widget_enabled" )]
		[ DataMember( Name = "is_annotation_print_widget_enabled", IsRequired = false ) ]		
		public bool? IsAnnotationPrintWidgetEnabled { get; set; }

		[XmlElement( "is_annotation_help_widget_enabled" )]
		[ DataMember( Name = "is_annotation_help_widget_enabled", IsRequired = false ) ]		
		public bool? IsAnnotationHelpWidgetEnabled { get; set; }

		[XmlElement( "is_right_panel_enabled" )]
		[ DataMember( Name = "is_right_panel_enabled", IsRequired = false ) ]		
		public bool? IsRightPanelEnabled { get; set; }

		[XmlElement( "is_thumbnails_panel_enabled" )]
		[ DataMember( Name = "is_thumbnails_panel_enabled", IsRequired = false ) ]		
		public bool? IsThumbnailsPanelEnabled{ get; set; }

		[XmlElement( "is_standard_header_always_shown" )]
		[ DataMember( Name = "is_standard_header_always_shown", IsRequired = false ) ]		
		public bool? IsStandardHeaderAlwaysShown { get; set; }

		[XmlElement( "is_toolbar_enabled" )]
		[ DataMember( Name = "is_toolbar_enabled", IsRequired = false ) ]		
		public bool? IsToolbarEnabled { get; set; }

		[XmlElement( "is_text_annotation_button_enabled" )]
		[ DataMember( Name = "is_text_annotation_button_enabled", IsRequired = false ) ]		
		public bool? IsTextAnnotationButtonEnabled { get; set; }

		[XmlElement( "is_rectangle_annotation_button_enabled" )]
		[ DataMember( Name = "is_rectangle_annotation_button_enabled", IsRequired = false ) ]		
		public bool? IsRectangleAnnotationButtonEnabled { get; set; }

		[XmlElement( "is_point_annotation_button_enabled" )]
		[ DataMember( Name = "is_point_annotation_button_enabled", IsRequired = false ) ]		
		public bool? IsPointAnnotationButtonEnabled { get; set; }

		[XmlElement( "is_strikeout_annotation_button_enabled" )]
		[ DataMember( Name = "is_strikeout_annotation_button_enabled", IsRequired = false ) ]		
		public bool? IsStrikeoutAnnotationButtonEnabled { get; set; }

		[XmlElement( "is_polyline_annotation_button_enabled" )]
		[ DataMember( Name = "is_polyline_annotation_button_enabled", IsRequired = false ) ]		
		public bool? IsPolylineAnnotationButtonEnabled { get; set; }

		[XmlElement( "is_typewriter_annotation_button_enabled" )]
		[ DataMember( Name = "is_typewriter_annotation_button_enabled", IsRequired = false ) ]		
		public bool? IsTypewriterAnnotationButtonEnabled { get; set; }

		[XmlElement( "is_watermark_annotation_button_enabled" )]
		[ DataMember( Name = "is_watermark_annotation_button_enabled", IsRequired = false ) ]		
		public bool? IsWatermarkAnnotationButtonEnabled { get; set; }

		[XmlElement( "is_annotation_document_name_shown" )]
		[ DataMember( Name = "is_annotation_document_name_shown", IsRequired = false ) ]		
		public bool? IsAnnotationDocumentNameShown { get; set; }
		
		[XmlElement( "annotation_navigation_icons" )]
		[ DataMember( Name = "annotation_navigation_icons", IsRequired = false ) ]		
		public byte[] AnnotationNavigationIcons { get; set; }
		
		[XmlElement( "annotation_tool_icons" )]
		[ DataMember( Name = "annotation_tool_icons", IsRequired = false ) ]		
		public byte[] AnnotationToolIcons { get; set; }

		/// <summary>
		/// A signed int, so unlike the uint option fields, a negative number is accepted as it is.
		/// </summary>
		[XmlElement( "annotation_background_color" )]
		[ DataMember( Name = "annotation_background_color", IsRequired = false ) ]		
		public int? AnnotationBackgroundColor { get; set; }

		[XmlElement( "viewer_logo" )]
		[ DataMember( Name = "viewer_logo", IsRequired = false ) ]		
		public byte[] ViewerLogo { get; set; }

		/// <summary>
		/// Same unsigned type as AnnotationHeaderOptions, so the same range of 0 to uint.MaxValue
		/// applies.
		/// </summary>
		[XmlElement( "viewer_options" )]
		[ DataMember( Name = "viewer_options", IsRequired = false ) ]		
		public uint? ViewerOptions { get; set; }

		[XmlElement( "is_viewer_navigation_widget_enabled" )]
		[ DataMember( Name = "is_viewer_navigation_widget_enabled", IsRequired = false ) ]		
		public bool? IsViewerNavigationWidgetEnabled { get; set; }
	
		[XmlElement( "is_viewer_zoom_widget_enabled" )]
		[ DataMember( Name = "is_viewer_zoom_widget_enabled", IsRequired = false ) ]		
		public bool? IsViewerZoomWidgetEnabled { get; set; }

		[XmlElement( "is_viewer_download_widget_enabled" )]
		[ DataMember( Name = "is_viewer_download_widget_enabled", IsRequired = false ) ]		
		public bool? IsViewerDownloadWidgetEnabled { get; set; }

		[XmlElement( "is_viewer_print_widget_enabled" )]
		[ DataMember( Name = "is_viewer_print_widget_enabled", IsRequired = false ) ]		
		public bool? IsViewerPrintWidgetEnabled { get; set; }

		[XmlElement( "is_viewer_help_widget_enabled" )]
		[ DataMember( Name = "is_viewer_help_widget_enabled", IsRequired = false ) ]		
		public bool? IsViewerHelpWidgetEnabled { get; set; }

		[XmlElement( "is_viewer_document_name_shown" )]
		[ DataMember( Name = "is_viewer_document_name_shown", IsRequired = false ) ]		
		public bool? IsViewerDocumentNameShown { get; set; }

		[XmlElement( "isviewer_right_mouse_button_menu_enabled" )]
		[ DataMember( Name = "isviewer_right_mouse_button_menu_enabled", IsRequired = false ) ]		
		public bool? IsViewerRightMouseButtonMenuEnabled { get; set; }






		/// <summary>
		/// The data contract's wire form of SignedupOn: whole milliseconds between SignedupOn and
		/// Epoch. The getter never returns null, because an unset SignedupOn counts as Epoch and so
		/// yields 0. A SignedupOn 1.5 seconds after Epoch gives 1500, and 1.9 ms gives 1, since the
		/// cast to long drops the fraction. A date before Epoch gives a negative count.
		/// </summary>
		[XmlElement( "signedupOn" )]
		[ DataMember( Name = "signedupOn", IsRequired = false ) ]		
		public long? SignedupOnJS
		{
			get { return (long)( ( SignedupOn ?? Common.DateTimeConstants.Epoch ) - Common.DateTimeConstants.Epoch ).TotalMilliseconds; }
			// Reading signedupOn from a payload runs this setter, and it is the only way the data
			// contract fills SignedupOn. A null value becomes 0, so SignedupOn is set to Epoch
			// rather than null, and a later read returns 0. AddMilliseconds throws
			// ArgumentOutOfRangeException when the result falls outside the DateTime range.
			set { SignedupOn = Common.DateTimeConstants.Epoch.AddMilliseconds( value ?? 0 ); }
		}
		/// <summary>
		/// The same conversion as SignedupOnJS, applied to SignedinOn, with the same handling of
		/// null, truncation and range.
		/// </summary>
		[XmlElement( "signedinOn" )]
		[ DataMember( Name = "signedinOn", IsRequired = false ) ]		
		public long? SignedinOnJS 
		{
			get { return (long)( ( SignedinOn ?? Common.DateTimeConstants.Epoch ) - Common.DateTimeConstants.Epoch ).TotalMilliseconds; }
			set { SignedinOn = Common.DateTimeConstants.Epoch.AddMilliseconds( value ?? 0 ); }
		}
		
		[XmlElement( "signin_count" )]
		[ DataMember( Name = "signin_count", IsRequired = false ) ]		
		public int? SigninCount { get; set; }
		
		/// <summary>
		/// XmlArray and XmlArrayItem make XmlSerializer write a roles element that holds one role
		/// element per entry. The data-contract serializers use only the DataMember name, so their
		/// item names follow RoleInfo's own contract.
		/// </summary>
		[XmlArray( "roles" )]
		[XmlArrayItem( "role" )]
		[ DataMember( Name = "roles" ) ]		
		public RoleInfo[] Roles { get; set; }

		/// <summary>
		/// These DateTime values have no DataMember, so the data contract moves them only through
		/// SignedupOnJS and SignedinOnJS. With no XmlIgnore on them, XmlSerializer also writes them
		/// under their property names, next to the millisecond forms.
		/// </summary>
		public DateTime? SignedupOn { get; set; }
		public DateTime? SignedinOn { get; set; }
		


		/// <summary>
		/// The signature settings are optional flags, a retry count and single template strings,
		/// and this class stores all of them as received, without validation.
		/// </summary>
		[XmlElement("signature_watermark_enabled")]
		[ DataMember(Name="signature_watermark_enabled", IsRequired = false )]
		public bool? SignatureWatermarkEnabled { get; set; }
		
		[XmlElement("signature_desktop_notifications")]
		[ DataMember(Name="signature_desktop_notifications", IsRequired = false )]
		public bool? SignatureDesktopNotifications { get; set; }
		
		/// <summary>
		/// A nullable int with no range check here, so a zero or negative count is stored as
		/// received.
		/// </summary>
		[XmlElement("webhook_notification_retries")]
		[ DataMember(Name="webhook_notification_retries", IsRequired = false )]
		public int? WebhookNotificationRetries { get; set; }
		
		[XmlElement("webhook_notification_failed_recipients")]
		[ DataMember(Name="webhook_notification_failed_recipients", IsRequired = false )]
		public string WebhookNotificationFailedRecipients { get; set; }
		
		[XmlElement("signature_color")]
		[ DataMember(Name="signature_color", IsRequired = false )]
		public string SignatureColor { get; set; }
		
		[XmlElement("signature_save_field_changes_automatically")]
		[ DataMember(Name="signature_save_field_changes_automatically", IsRequired = false )]
		public bool? SignatureSaveFieldChangesAutomatically { get; set; }
		
		[XmlElement("signature_use_custom_email_templates")]
		[ DataMember(Name="signature_use_custom_email_templates", IsRequired = false )]
		public bool? SignatureUseCustomEmailTemplates { get; set; }
		
		[XmlElement("signature_envelope_sent_owner_template")]
		[ DataMember(Name="signature_envelope_sent_owner_template", IsRequired = false )]
		public string SignatureEnvelopeSentOwnerTemplate { get; set; }
		
		[XmlElement("signature_envelope_sent_other_template")]
		[ DataMember(Name="signature_envelope_sent_other_template", IsRequired = false )]
		public string SignatureEnvelopeSentOtherTemplate { get; set; }
		
		[XmlElement("signature_envelope_completed_template")]
		[ DataMember(Name="signature_envelope_completed_template", IsRequired = false )]
		public string SignatureEnvelopeCompletedTemplate { get; set; }
		
		[XmlElement("signature_envelope_signed_template")]
		[ DataMember(Name="signature_envelope_signed_template", IsRequired = false )]
		public string SignatureEnvelopeSignedTemplate { get; set; }
		
		[XmlElement("signature_envelope_declined_template")]
		[ DataMember(Name="signature_envelope_declined_template", IsRequired = false )]
		public string SignatureEnvelopeDeclinedTemplate { get; set; }
		
		[XmlElement("signature_envelope_failed_template")]
		[ DataMember(Name="signature_envelope_failed_template", IsRequired = false )]
		public string SignatureEnvelopeFailedTemplate { get; set; }
		
		[XmlElement("signature_envelope_cancelled_template")]
		[ DataMember(Name="signature_envelope_cancelled_template", IsRequired = false )]
		public string SignatureEnvelopeCancelledTemplate { get; set; }
		
		[XmlElement("signature_envelope_expired_template")]
		[ DataMember(Name="signature_envelope_expired_template", IsRequired = false )]
		public string SignatureEnvelopeExpiredTemplate { get; set; }
		
		[XmlElement("signature_envelope_step_expired_template")]
		[ DataMember(Name="signature_envelope_step_expired_template", IsRequired = false )]
		public string SignatureEnvelopeStepExpiredTemplate { get; set; }
		
		[XmlElement("signature_envelope_recipient_reminder_template")]
		[ DataMember(Name="signature_envelope_recipient_reminder_template", IsRequired = false )]
		public string SignatureEnvelopeRecipientReminderTemplate { get; set; }
		
		[XmlElement("signature_form_signed_template")]
		[ DataMember(Name="signature_form_signed_template", IsRequired = false )]
		public string SignatureFormSignedTemplate { get; set; }
		
		[XmlElement("signature_form_require_user_auth_for_sign")]
		[ DataMember(Name="signature_form_require_user_auth_for_sign", IsRequired = false )]
		public bool? SignatureFormRequireUserAuthForSign { get; set; }
		
		[XmlElement("signature_form_request_user_auth_by_photo")]
		[ DataMember(Name="signature_form_request_user_auth_by_photo", IsRequired = false )]
		public bool? SignatureFormRequestUserAuthByPhoto { get; set; }
		
		[XmlElement("signature_form_require_user_identity_validation")]
		[ DataMember(Name="signature_form_require_user_identity_validation", IsRequired = false )]
		public bool? SignatureFormRequireUserIdentityValidation { get; set; }
		
		[XmlElement("signature_envelope_require_user_auth_for_sign")]
		[ DataMember(Name="signature_envelope_require_user_auth_for_sign", IsRequired = false )]
		public bool? SignatureEnvelopeRequireUserAuthForSign { get; set; }
		
		[XmlElement("signature_envelope_request_user_auth_by_photo")]
		[ DataMember(Name="signature_envelope_request_user_auth_by_photo", IsRequired = false )]
		public bool? SignatureEnvelopeRequestUserAuthByPhoto { get; set; }
		
		[XmlElement("signature_enable_uploaded_signature")]
		[ DataMember(Name="signature_enable_uploaded_signature", IsRequired = false )]
		public bool? SignatureEnableUploadedSignature { get; set; }
		
		[XmlElement("signature_enable_typed_signature")]
		[ DataMember(Name="signature_enable_typed_signature", IsRequired = false )]
		public bool? SignatureEnableTypedSignature { get; set; }
		
		[XmlElement("signature_enable_envelope_comment")]
		[ DataMember(Name="signature_enable_envelope_comment", IsRequired = false )]
		public bool? SignatureEnableEnvelopeComment { get; set; }
		
		[XmlElement("signature_enable_form_comment")]
		[ DataMember(Name="signature_enable_form_comment", IsRequired = false )]
		public bool? SignatureEnableFormComment { get; set; }
		
		[XmlElement("can_participan_download_form")]
		[ DataMember(Name="can_participan_download_form", IsRequired = false )]
		public bool? CanParticipantDownloadForm { get; set; }
		
		[XmlElement("can_participant_print_form")]
		[ DataMember(Name="can_participant_print_form", IsRequired = false )]
		public bool? CanParticipantPrintForm { get; set; }
		
		[XmlElement("notify_form_owner_on_sign")]
		[ DataMember(Name="notify_form_owner_on_sign", IsRequired = false )]
		public bool? NotifyFormOwnerOnSign { get; set; }
		
		[XmlElement("attach_signed_form_document")]
		[ DataMember(Name="attach_signed_form_document", IsRequired = false )]
		public bool? AttachSignedFormDocument { get; set; }
		
		[XmlElement("show_participant_comment_in_signed_document")]
		[ DataMember(Name="show_participant_comment_in_signed_document", IsRequired = false )]
		public bool? ShowParticipantCommentInSignedDocument { get; set; }
		
		[XmlElement("forms_notify_other_on_sign")]
		[ DataMember(Name="forms_notify_other_on_sign", IsRequired = false )]
		public string FormsNotifyOtherOnSign { get; set; }
		
		[XmlElement("form_document_parse_fields")]
		[ DataMember(Name="form_document_parse_fields", IsRequired = false )]
		public bool? FormDocumentParseFields { get; set; }		

		/// <summary>
		/// Returns PrimaryEmail when both names are null or empty, and otherwise joins them with
		/// one space. A missing name is joined as empty text, so FirstName Ann with LastName null
		/// gives "Ann " with a trailing space.
		/// </summary>
		public override string ToString()
		{
			// string.IsNullOrEmpty treats a name made only of whitespace as present, so a
			// FirstName of a single space takes the join branch.
			if( string.IsNullOrEmpty( FirstName ) && string.IsNullOrEmpty( LastName ) )
                return PrimaryEmail;
			else
				return FirstName + " " + LastName;
		}
	}
}
