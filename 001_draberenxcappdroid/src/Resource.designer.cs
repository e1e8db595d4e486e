#pragma warning disable 1591

namespace draberen.xc.app.droid {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {

		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues() {
			global::Chance.MvvmCross.Plugins.UserInteraction.Droid.Resource.String.library_name = global::draberen.xc.app.droid.Resource.String.library_name;
			global::HockeyApp.Resource.Color.hockeyapp_background_header = global::draberen.xc.app.droid.Resource.Color.hockeyapp_background_header;
			global::HockeyApp.Resource.Color.hockeyapp_background_light = global::draberen.xc.app.droid.Resource.Color.hockeyapp_background_light;
			global::HockeyApp.Resource.Color.hockeyapp_background_white = global::draberen.xc.app.droid.Resource.Color.hockeyapp_background_white;
			global::HockeyApp.Resource.Color.hockeyapp_button_background = global::draberen.xc.app.droid.Resource.Color.hockeyapp_button_background;
			global::HockeyApp.Resource.Color.hockeyapp_button_background_pressed = global::draberen.xc.app.droid.Resource.Color.hockeyapp_button_background_pressed;
			global::HockeyApp.Resource.Color.hockeyapp_button_background_selected = global::draberen.xc.app.droid.Resource.Color.hockeyapp_button_background_selected;
			global::HockeyApp.Resource.Color.hockeyapp_text_black = global::draberen.xc.app.droid.Resource.Color.hockeyapp_text_black;
			global::HockeyApp.Resource.Color.hockeyapp_text_light = global::draberen.xc.app.droid.Resource.Color.hockeyapp_text_light;
			global::HockeyApp.Resource.Color.hockeyapp_text_normal = global::draberen.xc.app.droid.Resource.Color.hockeyapp_text_normal;
			global::HockeyApp.Resource.Color.hockeyapp_text_white = global::draberen.xc.app.droid.Resource.Color.hockeyapp_text_white;
			global::HockeyApp.Resource.Drawable.hockeyapp_btn_background = global::draberen.xc.app.droid.Resource.Drawable.hockeyapp_btn_background;
			global::HockeyApp.Resource.Id.button_add_response = global::draberen.xc.app.droid.Resource.Id.button_add_response;
			global::HockeyApp.Resource.Id.button_attachment = global::draberen.xc.app.droid.Resource.Id.button_attachment;
			global::HockeyApp.Resource.Id.button_login = global::draberen.xc.app.droid.Resource.Id.button_login;
			global::HockeyApp.Resource.Id.button_refresh = global::draberen.xc.app.droid.Resource.Id.button_refresh;
			global::HockeyApp.Resource.Id.button_send = global::draberen.xc.app.droid.Resource.Id.button_send;
			global::HockeyApp.Resource.Id.button_update = global::draberen.xc.app.droid.Resource.Id.button_update;
			global::HockeyApp.Resource.Id.input_email = global::draberen.xc.app.droid.Resource.Id.input_email;
			global::HockeyApp.Resource.Id.input_message = global::draberen.xc.app.droid.Resource.Id.input_message;
			global::HockeyApp.Resource.Id.input_name = global::draberen.xc.app.droid.Resource.Id.input_name;
			global::HockeyApp.Resource.Id.input_password = global::draberen.xc.app.droid.Resource.Id.input_password;
			global::HockeyApp.Resource.Id.input_subject = global::draberen.xc.app.droid.Resource.Id.input_subject;
			global::HockeyApp.Resource.Id.label_author = global::draberen.xc.app.droid.Resource.Id.label_author;
			global::HockeyApp.Resource.Id.label_date = global::draberen.xc.app.droid.Resource.Id.label_date;
			global::HockeyApp.Resource.Id.label_last_updated = global::draberen.xc.app.droid.Resource.Id.label_last_updated;
			global::HockeyApp.Resource.Id.label_message = global::draberen.xc.app.droid.Resource.Id.label_message;
			global::HockeyApp.Resource.Id.label_text = global::draberen.xc.app.droid.Resource.Id.label_text;
			global::HockeyApp.Resource.Id.label_title = global::draberen.xc.app.droid.Resource.Id.label_title;
			global::HockeyApp.Resource.Id.label_version = global::draberen.xc.app.droid.Resource.Id.label_version;
			global::HockeyApp.Resource.Id.list_attachments = global::draberen.xc.app.droid.Resource.Id.list_attachments;
			global::HockeyApp.Resource.Id.list_feedback_messages = global::draberen.xc.app.droid.Resource.Id.list_feedback_messages;
			global::HockeyApp.Resource.Id.text_headline = global::draberen.xc.app.droid.Resource.Id.text_headline;
			global::HockeyApp.Resource.Id.view_header = global::draberen.xc.app.droid.Resource.Id.view_header;
			global::HockeyApp.Resource.Id.web_update_details = global::draberen.xc.app.droid.Resource.Id.web_update_details;
			global::HockeyApp.Resource.Id.wrapper_attachments = global::draberen.xc.app.droid.Resource.Id.wrapper_attachments;
			global::HockeyApp.Resource.Id.wrapper_feedback = global::draberen.xc.app.droid.Resource.Id.wrapper_feedback;
			global::HockeyApp.Resource.Id.wrapper_feedback_scroll = global::draberen.xc.app.droid.Resource.Id.wrapper_feedback_scroll;
			global::HockeyApp.Resource.Id.wrapper_messages = global::draberen.xc.app.droid.Resource.Id.wrapper_messages;
			global::HockeyApp.Resource.Id.wrapper_messages_buttons = global::draberen.xc.app.droid.Resource.Id.wrapper_messages_buttons;
			global::HockeyApp.Resource.Layout.hockeyapp_activity_expiry_info = global::draberen.xc.app.droid.Resource.Layout.hockeyapp_activity_expiry_info;
			global::HockeyApp.Resource.Layout.hockeyapp_activity_feedback = global::draberen.xc.app.droid.Resource.Layout.hockeyapp_activity_feedback;
			global::HockeyApp.Resource.Layout.hockeyapp_activity_login = global::draberen.xc.app.droid.Resource.Layout.hockeyapp_activity_login;
			global::HockeyApp.Resource.Layout.hockeyapp_activity_update = global::draberen.xc.app.droid.Resource.Layout.hockeyapp_activity_update;
			global::HockeyApp.Resource.Layout.hockeyapp_fragment_update = global::draberen.xc.app.droid.Resource.Layout.hockeyapp_fragment_update;
			global::HockeyApp.Resource.Layout.hockeyapp_view_feedback_message = global::draberen.xc.app.droid.Resource.Layout.hockeyapp_view_feedback_message;
			global::HockeyApp.Resource.String.hockeyapp_crash_dialog_app_name_fallback = global::draberen.xc.app.droid.Resource.String.hockeyapp_crash_dialog_app_name_fallback;
			global::HockeyApp.Resource.String.hockeyapp_crash_dialog_message = global::draberen.xc.app.droid.Resource.String.hockeyapp_crash_dialog_message;
			global::HockeyApp.Resource.String.hockeyapp_crash_dialog_negative_button = global::draberen.xc.app.droid.Resource.String.hockeyapp_crash_dialog_negative_button;
			global::HockeyApp.Resource.String.hockeyapp_crash_dialog_neutral_button = global::draberen.xc.app.droid.Resource.String.hockeyapp_crash_dialog_neutral_button;
			global::HockeyApp.Resource.String.hockeyapp_crash_dialog_positive_button = global::draberen.xc.app.droid.Resource.String.hockeyapp_crash_dialog_positive_button;
			global::HockeyApp.Resource.String.hockeyapp_crash_dialog_title = global::draberen.xc.app.droid.Resource.String.hockeyapp_crash_dialog_title;
			global::HockeyApp.Resource.String.hockeyapp_dialog_error_message = global::draberen.xc.app.droid.Resource.String.hockeyapp_dialog_error_message;
			global::HockeyApp.Resource.String.hockeyapp_dialog_error_title = global::draberen.xc.app.droid.Resource.String.hockeyapp_dialog_error_title;
			global::HockeyApp.Resource.String.hockeyapp_dialog_negative_button = global::draberen.xc.app.droid.Resource.String.hockeyapp_dialog_negative_button;
			global::HockeyApp.Resource.String.hockeyapp_dialog_positive_button = global::draberen.xc.app.droid.Resource.String.hockeyapp_dialog_positive_button;
			global::HockeyApp.Resource.String.hockeyapp_download_failed_dialog_message = global::draberen.xc.app.droid.Resource.String.hockeyapp_download_failed_dialog_message;
			global::HockeyApp.Resource.String.hockeyapp_download_failed_dialog_negative_button = global::draberen.xc.app.droid.Resource.String.hockeyapp_download_failed_dialog_negative_button;
			global::HockeyApp.Resource.String.hockeyapp_download_failed_dialog_positive_button = global::draberen.xc.app.droid.Resource.String.hockeyapp_download_failed_dialog_positive_button;
			global::HockeyApp.Resource.String.hockeyapp_download_failed_dialog_title = global::draberen.xc.app.droid.Resource.String.hockeyapp_download_failed_dialog_title;
			global::HockeyApp.Resource.String.hockeyapp_error_no_network_message = global::draberen.xc.app.droid.Resource.String.hockeyapp_error_no_network_message;
			global::HockeyApp.Resource.String.hockeyapp_expiry_info_text = global::draberen.xc.app.droid.Resource.String.hockeyapp_expiry_info_text;
			global::HockeyApp.Resource.String.hockeyapp_expiry_info_title = global::draberen.xc.app.droid.Resource.String.hockeyapp_expiry_info_title;
			global::HockeyApp.Resource.String.hockeyapp_feedback_attach_file = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_attach_file;
			global::HockeyApp.Resource.String.hockeyapp_feedback_attach_picture = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_attach_picture;
			global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_added = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_attachment_added;
			global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_button_text = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_attachment_button_text;
			global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_error = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_attachment_error;
			global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_loading = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_attachment_loading;
			global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_remove_description = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_attachment_remove_description;
			global::HockeyApp.Resource.String.hockeyapp_feedback_attachment_removed = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_attachment_removed;
			global::HockeyApp.Resource.String.hockeyapp_feedback_email_hint = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_email_hint;
			global::HockeyApp.Resource.String.hockeyapp_feedback_email_hint_required = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_email_hint_required;
			global::HockeyApp.Resource.String.hockeyapp_feedback_failed_text = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_failed_text;
			global::HockeyApp.Resource.String.hockeyapp_feedback_failed_title = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_failed_title;
			global::HockeyApp.Resource.String.hockeyapp_feedback_fetching_feedback_text = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_fetching_feedback_text;
			global::HockeyApp.Resource.String.hockeyapp_feedback_generic_error = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_generic_error;
			global::HockeyApp.Resource.String.hockeyapp_feedback_last_updated_text = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_last_updated_text;
			global::HockeyApp.Resource.String.hockeyapp_feedback_max_attachments_allowed = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_max_attachments_allowed;
			global::HockeyApp.Resource.String.hockeyapp_feedback_message_hint = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_message_hint;
			global::HockeyApp.Resource.String.hockeyapp_feedback_message_hint_required = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_message_hint_required;
			global::HockeyApp.Resource.String.hockeyapp_feedback_name_hint = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_name_hint;
			global::HockeyApp.Resource.String.hockeyapp_feedback_name_hint_required = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_name_hint_required;
			global::HockeyApp.Resource.String.hockeyapp_feedback_refresh_button_text = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_refresh_button_text;
			global::HockeyApp.Resource.String.hockeyapp_feedback_response_button_text = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_response_button_text;
			global::HockeyApp.Resource.String.hockeyapp_feedback_select_file = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_select_file;
			global::HockeyApp.Resource.String.hockeyapp_feedback_select_picture = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_select_picture;
			global::HockeyApp.Resource.String.hockeyapp_feedback_send_button_text = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_send_button_text;
			global::HockeyApp.Resource.String.hockeyapp_feedback_send_generic_error = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_send_generic_error;
			global::HockeyApp.Resource.String.hockeyapp_feedback_send_network_error = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_send_network_error;
			global::HockeyApp.Resource.String.hockeyapp_feedback_sending_feedback_text = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_sending_feedback_text;
			global::HockeyApp.Resource.String.hockeyapp_feedback_sent_toast = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_sent_toast;
			global::HockeyApp.Resource.String.hockeyapp_feedback_subject_hint = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_subject_hint;
			global::HockeyApp.Resource.String.hockeyapp_feedback_subject_hint_required = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_subject_hint_required;
			global::HockeyApp.Resource.String.hockeyapp_feedback_title = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_title;
			global::HockeyApp.Resource.String.hockeyapp_feedback_validate_email_empty = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_validate_email_empty;
			global::HockeyApp.Resource.String.hockeyapp_feedback_validate_email_error = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_validate_email_error;
			global::HockeyApp.Resource.String.hockeyapp_feedback_validate_name_error = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_validate_name_error;
			global::HockeyApp.Resource.String.hockeyapp_feedback_validate_subject_error = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_validate_subject_error;
			global::HockeyApp.Resource.String.hockeyapp_feedback_validate_text_error = global::draberen.xc.app.droid.Resource.String.hockeyapp_feedback_validate_text_error;
			global::HockeyApp.Resource.String.hockeyapp_login_email_hint = global::draberen.xc.app.droid.Resource.String.hockeyapp_login_email_hint;
			global::HockeyApp.Resource.String.hockeyapp_login_email_hint_required = global::draberen.xc.app.droid.Resource.String.hockeyapp_login_email_hint_required;
			global::HockeyApp.Resource.String.hockeyapp_login_headline_text = global::draberen.xc.app.droid.Resource.String.hockeyapp_login_headline_text;
			global::HockeyApp.Resource.String.hockeyapp_login_headline_text_email_only = global::draberen.xc.app.droid.Resource.String.hockeyapp_login_headline_text_email_only;
			global::HockeyApp.Resource.String.hockeyapp_login_login_button_text = global::draberen.xc.app.droid.Resource.String.hockeyapp_login_login_button_text;
			global::HockeyApp.Resource.String.hockeyapp_login_missing_credentials_toast = global::draberen.xc.app.droid.Resource.String.hockeyapp_login_missing_credentials_toast;
			global::HockeyApp.Resource.String.hockeyapp_login_password_hint = global::draberen.xc.app.droid.Resource.String.hockeyapp_login_password_hint;
			global::HockeyApp.Resource.String.hockeyapp_login_password_hint_required = global::draberen.xc.app.droid.Resource.String.hockeyapp_login_password_hint_required;
			global::HockeyApp.Resource.String.hockeyapp_paint_dialog_message = global::draberen.xc.app.droid.Resource.String.hockeyapp_paint_dialog_message;
			global::HockeyApp.Resource.String.hockeyapp_paint_dialog_negative_button = global::draberen.xc.app.droid.Resource.String.hockeyapp_paint_dialog_negative_button;
			global::HockeyApp.Resource.String.hockeyapp_paint_dialog_neutral_button = global::draberen.xc.app.droid.Resource.String.hockeyapp_paint_dialog_neutral_button;
			global::HockeyApp.Resource.String.hockeyapp_paint_dialog_positive_button = global::draberen.xc.app.droid.Resource.String.hockeyapp_paint_dialog_positive_button;
			global::HockeyApp.Resource.String.hockeyapp_paint_indicator_toast = global::draberen.xc.app.droid.Resource.String.hockeyapp_paint_indicator_toast;
			global::HockeyApp.Resource.String.hockeyapp_paint_menu_clear = global::draberen.xc.app.droid.Resource.String.hockeyapp_paint_menu_clear;
			global::HockeyApp.Resource.String.hockeyapp_paint_menu_save = global::draberen.xc.app.droid.Resource.String.hockeyapp_paint_menu_save;
			global::HockeyApp.Resource.String.hockeyapp_paint_menu_undo = global::draberen.xc.app.droid.Resource.String.hockeyapp_paint_menu_undo;
			global::HockeyApp.Resource.String.hockeyapp_permission_dialog_negative_button = global::draberen.xc.app.droid.Resource.String.hockeyapp_permission_dialog_negative_button;
			global::HockeyApp.Resource.String.hockeyapp_permission_dialog_positive_button = global::draberen.xc.app.droid.Resource.String.hockeyapp_permission_dialog_positive_button;
			global::HockeyApp.Resource.String.hockeyapp_permission_update_message = global::draberen.xc.app.droid.Resource.String.hockeyapp_permission_update_message;
			global::HockeyApp.Resource.String.hockeyapp_permission_update_title = global::draberen.xc.app.droid.Resource.String.hockeyapp_permission_update_title;
			global::HockeyApp.Resource.String.hockeyapp_update_button = global::draberen.xc.app.droid.Resource.String.hockeyapp_update_button;
			global::HockeyApp.Resource.String.hockeyapp_update_dialog_message = global::draberen.xc.app.droid.Resource.String.hockeyapp_update_dialog_message;
			global::HockeyApp.Resource.String.hockeyapp_update_dialog_negative_button = global::draberen.xc.app.droid.Resource.String.hockeyapp_update_dialog_negative_button;
			global::HockeyApp.Resource.String.hockeyapp_update_dialog_positive_button = global::draberen.xc.app.droid.Resource.String.hockeyapp_update_dialog_positive_button;
			global::HockeyApp.Resource.String.hockeyapp_update_dialog_title = global::draberen.xc.app.droid.Resource.String.hockeyapp_update_dialog_title;
			global::HockeyApp.Resource.String.hockeyapp_update_mandatory_toast = global::draberen.xc.app.droid.Resource.String.hockeyapp_update_mandatory_toast;
			global::HockeyApp.Resource.String.hockeyapp_update_version_details_label = global::draberen.xc.app.droid.Resource.String.hockeyapp_update_version_details_label;
			global::HockeyApp.Resource.String.library_name = global::draberen.xc.app.droid.Resource.String.library_name;
			global::HockeyApp.Resource.Style.HockeyApp_ButtonStyle = global::draberen.xc.app.droid.Resource.Style.HockeyApp_ButtonStyle;
			global::HockeyApp.Resource.Style.HockeyApp_EditTextStyle = global::draberen.xc.app.droid.Resource.Style.HockeyApp_EditTextStyle;
			global::HockeyApp.Resource.Style.HockeyApp_SingleLineInputStyle = global::draberen.xc.app.droid.Resource.Style.HockeyApp_SingleLineInputStyle;
			global::Draberen.XC.Core.Droid.Resource.Attribute.MvxBind = global::draberen.xc.app.droid.Resource.Attribute.MvxBind;
			global::Draberen.XC.Core.Droid.Resource.Attribute.MvxDropDownItemTemplate = global::draberen.xc.app.droid.Resource.Attribute.MvxDropDownItemTemplate;
			global::Draberen.XC.Core.Droid.Resource.Attribute.MvxGroupItemTemplate = global::draberen.xc.app.droid.Resource.Attribute.MvxGroupItemTemplate;
			global::Draberen.XC.Core.Droid.Resource.Attribute.MvxItemTemplate = global::draberen.xc.app.droid.Resource.Attribute.MvxItemTemplate;
			global::Draberen.XC.Core.Droid.Resource.Attribute.MvxLang = global::draberen.xc.app.droid.Resource.Attribute.MvxLang;
			global::Draberen.XC.Core.Droid.Resource.Attribute.MvxSource = global::draberen.xc.app.droid.Resource.Attribute.MvxSource;
			global::Draberen.XC.Core.Droid.Resource.Attribute.MvxTemplate = global::draberen.xc.app.droid.Resource.Attribute.MvxTemplate;
			global::Draberen.XC.Core.Droid.Resource.Id.MvvmCrossTagId = global::draberen.xc.app.droid.Resource.Id.MvvmCrossTagId;
			global::Draberen.XC.Core.Droid.Resource.Id.MvxBindingTagUnique = global::draberen.xc.app.droid.Resource.Id.MvxBindingTagUnique;
			global::Draberen.XC.Core.Droid.Resource.String.library_name = global::draberen.xc.app.droid.Resource.String.library_name;
			global::Draberen.XC.Core.Droid.Resource.Styleable.MvxBinding = global::draberen.xc.app.droid.Resource.Styleable.MvxBinding;
			global::Draberen.XC.Core.Droid.Resource.Styleable.MvxBinding_MvxBind = global::draberen.xc.app.droid.Resource.Styleable.MvxBinding_MvxBind;
			global::Draberen.XC.Core.Droid.Resource.Styleable.MvxBinding_MvxLang = global::draberen.xc.app.droid.Resource.Styleable.MvxBinding_MvxLang;
			global::Draberen.XC.Core.Droid.Resource.Styleable.MvxControl = global::draberen.xc.app.droid.Resource.Styleable.MvxControl;
			global::Draberen.XC.Core.Droid.Resource.Styleable.MvxControl_MvxTemplate = global::draberen.xc.app.droid.Resource.Styleable.MvxControl_MvxTemplate;
			global::Draberen.XC.Core.Droid.Resource.Styleable.MvxExpandableListView = global::draberen.xc.app.droid.Resource.Styleable.MvxExpandableListView;
			global::Draberen.XC.Core.Droid.Resource.Styleable.MvxExpandableListView_MvxGroupItemTemplate = global::draberen.xc.app.droid.Resource.Styleable.MvxExpandableListView_MvxGroupItemTemplate;
			global::Draberen.XC.Core.Droid.Resource.Styleable.MvxImageView = global::draberen.xc.app.droid.Resource.Styleable.MvxImageView;
			global::Draberen.XC.Core.Droid.Resource.Styleable.MvxImageView_MvxSource = global::draberen.xc.app.droid.Resource.Styleable.MvxImageView_MvxSource;
			global::Draberen.XC.Core.Droid.Resource.Styleable.MvxListView = global::draberen.xc.app.droid.Resource.Styleable.MvxListView;
			global::Draberen.XC.Core.Droid.Resource.Styleable.MvxListView_MvxDropDownItemTemplate = global::draberen.xc.app.droid.Resource.Styleable.MvxListView_MvxDropDownItemTemplate;
			global::Draberen.XC.Core.Droid.Resource.Styleable.MvxListView_MvxItemTemplate = global::draberen.xc.app.droid.Resource.Styleable.MvxListView_MvxItemTemplate;
			global::ModernHttpClient.Resource.String.library_name = global::draberen.xc.app.droid.Resource.String.library_name;
			global::MvvmCross.Binding.Droid.Resource.Attribute.MvxBind = global::draberen.xc.app.droid.Resource.Attribute.MvxBind;
			global::MvvmCross.Binding.Droid.Resource.Attribute.MvxDropDownItemTemplate = global::draberen.xc.app.droid.Resource.Attribute.MvxDropDownItemTemplate;
			global::MvvmCross.Binding.Droid.Resource.Attribute.MvxGroupItemTemplate = global::draberen.xc.app.droid.Resource.Attribute.MvxGroupItemTemplate;
			global::MvvmCross.Binding.Droid.Resource.Attribute.MvxItemTemplate = global::draberen.xc.app.droid.Resource.Attribute.MvxItemTemplate;
			global::MvvmCross.Binding.Droid.Resource.Attribute.MvxLang = global::draberen.xc.app.droid.Resource.Attribute.MvxLang;
			global::MvvmCross.Binding.Droid.Resource.Attribute.MvxSource = global::draberen.xc.app.droid.Resource.Attribute.MvxSource;
			global::MvvmCross.Binding.Droid.Resource.Attribute.MvxTemplate = global::draberen.xc.app.droid.Resource.Attribute.MvxTemplate;
			global::MvvmCross.Binding.Droid.Resource.Id.MvvmCrossTagId = global::draberen.xc.app.droid.Resource.Id.MvvmCrossTagId;
			global::MvvmCross.Binding.Droid.Resource.Id.MvxBindingTagUnique = global::draberen.xc.app.droid.Resource.Id.MvxBindingTagUnique;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxBinding = global::draberen.xc.app.droid.Resource.Styleable.MvxBinding;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxBinding_MvxBind = global::draberen.xc.app.droid.Resource.Styleable.MvxBinding_MvxBind;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxBinding_MvxLang = global::draberen.xc.app.droid.Resource.Styleable.MvxBinding_MvxLang;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxControl = global::draberen.xc.app.droid.Resource.Styleable.MvxControl;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxControl_MvxTemplate = global::draberen.xc.app.droid.Resource.Styleable.MvxControl_MvxTemplate;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxExpandableListView = global::draberen.xc.app.droid.Resource.Styleable.MvxExpandableListView;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxExpandableListView_MvxGroupItemTemplate = global::draberen.xc.app.droid.Resource.Styleable.MvxExpandableListView_MvxGroupItemTemplate;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxImageView = global::draberen.xc.app.droid.Resource.Styleable.MvxImageView;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxImageView_MvxSource = global::draberen.xc.app.droid.Resource.Styleable.MvxImageView_MvxSource;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxListView = global::draberen.xc.app.droid.Resource.Styleable.MvxListView;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxListView_MvxDropDownItemTemplate = global::draberen.xc.app.droid.Resource.Styleable.MvxListView_MvxDropDownItemTemplate;
			global::MvvmCross.Binding.Droid.Resource.Styleable.MvxListView_MvxItemTemplate = global::draberen.xc.app.droid.Resource.Styleable.MvxListView_MvxItemTemplate;
			global::MvvmCross.Droid.Support.Core.UI.Resource.String.library_name = global::draberen.xc.app.droid.Resource.String.library_name;
			global::MvvmCross.Droid.Support.Fragment.Resource.Attribute.MvxBind = global::draberen.xc.app.droid.Resource.Attribute.MvxBind;
			global::MvvmCross.Droid.Support.Fragment.Resource.Attribute.MvxDropDownItemTemplate = global::draberen.xc.app.droid.Resource.Attribute.MvxDropDownItemTemplate;
			global::MvvmCross.Droid.Support.Fragment.Resource.Attribute.MvxGroupItemTemplate = global::draberen.xc.app.droid.Resource.Attribute.MvxGroupItemTemplate;
			global::MvvmCross.Droid.Support.Fragment.Resource.Attribute.MvxItemTemplate = global::draberen.xc.app.droid.Resource.Attribute.MvxItemTemplate;
			global::MvvmCross.Droid.Support.Fragment.Resource.Attribute.MvxLang = global::draberen.xc.app.droid.Resource.Attribute.MvxLang;
			global::MvvmCross.Droid.Support.Fragment.Resource.Attribute.MvxSource = global::draberen.xc.app.droid.Resource.Attribute.MvxSource;
			global::MvvmCross.Droid.Support.Fragment.Resource.Attribute.MvxTemplate = global::draberen.xc.app.droid.Resource.Attribute.MvxTemplate;
			global::MvvmCross.Droid.Support.Fragment.Resource.Id.MvvmCrossTagId = global::draberen.xc.app.droid.Resource.Id.MvvmCrossTagId;
			global::MvvmCross.Droid.Support.Fragment.Resource.Id.MvxBindingTagUnique = global::draberen.xc.app.droid.Resource.Id.MvxBindingTagUnique;
			global::MvvmCross.Droid.Support.Fragment.Resource.String.library_name = global::draberen.xc.app.droid.Resource.String.library_name;
			global::MvvmCross.Droid.Support.Fragment.Resource.Styleable.MvxBinding = global::draberen.xc.app.droid.Resource.Styleable.MvxBinding;
			global::MvvmCross.Droid.Support.Fragment.Resource.Styleable.MvxBinding_MvxBind = global::draberen.xc.app.droid.Resource.Styleable.MvxBinding_MvxBind;
			global::MvvmCross.Droid.Support.Fragment.Resource.Styleable.MvxBinding_MvxLang = global::draberen.xc.app.droid.Resource.Styleable.MvxBinding_MvxLang;
			global::MvvmCross.Droid.Support.Fragment.Resource.Styleable.MvxControl = global::draberen.xc.app.droid.Resource.Styleable.MvxControl;
			global::MvvmCross.Droid.Support.Fragment.Resource.Styleable.MvxControl_MvxTemplate = global::draberen.xc.app.droid.Resource.Styleable.MvxControl_MvxTemplate;
			global::MvvmCross.Droid.Support.Fragment.Resource.Styleable.MvxExpandableListView = global::draberen.xc.app.droid.Resource.Styleable.MvxExpandableListView;
			global::MvvmCross.Droid.Support.Fragment.Resource.Styleable.MvxExpandableListView_MvxGroupItemTemplate = global::draberen.xc.app.droid.Resource.Styleable.MvxExpandableListView_MvxGroupItemTemplate;
			global::MvvmCross.Droid.Support.Fragment.Resource.Styleable.MvxImageView = global::draberen.xc.app.droid.Resource.Styleable.MvxImageView;
			global::MvvmCross.Droid.Support.Fragment.Resource.Styleable.MvxImageView_MvxSource = global::draberen.xc.app.droid.Resource.Styleable.MvxImageView_MvxSource;
			global::MvvmCross.Droid.Support.Fragment.Resource.Styleable.MvxListView = global::draberen.xc.app.droid.Resource.Styleable.MvxListView;
			global::MvvmCross.Droid.Support.Fragment.Resource.Styleable.MvxListView_MvxDropDownItemTemplate = global::draberen.xc.app.droid.Resource.Styleable.MvxListView_MvxDropDownItemTemplate;
			global::MvvmCross.Droid.Support.Fragment.Resource.Styleable.MvxListView_MvxItemTemplate = global::draberen.xc.app.droid.Resource.Styleable.MvxListView_MvxItemTemplate;
		}
		
		public partial class Animation {
			
			// aapt resource value: 0x7f040000
			public const int left_to_right = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int push_up_in = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int right_to_left = 2130968578;
			
			static Animation() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}
		
		public partial class Attribute {
			
			// aapt resource value: 0x7f010010
			public const int ambientEnabled = 2130771984;
			
			// aapt resource value: 0x7f01001a
			public const int buttonSize = 2130771994;
			
			// aapt resource value: 0x7f010001
			public const int cameraBearing = 2130771969;
			
			// aapt resource value: 0x7f010012
			public const int cameraMaxZoomPreference = 2130771986;
			
			// aapt resource value: 0x7f010011
			public const int cameraMinZoomPreference = 2130771985;
			
			// aapt resource value: 0x7f010002
			public const int cameraTargetLat = 2130771970;
			
			// aapt resource value: 0x7f010003
			public const int cameraTargetLng = 2130771971;
			
			// aapt resource value: 0x7f010004
			public const int cameraTilt = 2130771972;
			
			// aapt resource value: 0x7f010005
			public const int cameraZoom = 2130771973;
			
			// aapt resource value: 0x7f010019
			public const int circleCrop = 2130771993;
			
			// aapt resource value: 0x7f01001b
			public const int colorScheme = 2130771995;
			
			// aapt resource value: 0x7f010025
			public const int customFontStyle = 2130772005;
			
			// aapt resource value: 0x7f010018
			public const int imageAspectRatio = 2130771992;
			
			// aapt resource value: 0x7f010017
			public const int imageAspectRatioAdjust = 2130771991;
			
			// aapt resource value: 0x7f010015
			public const int latLngBoundsNorthEastLatitude = 2130771989;
			
			// aapt resource value: 0x7f010016
			public const int latLngBoundsNorthEastLongitude = 2130771990;
			
			// aapt resource value: 0x7f010013
			public const int latLngBoundsSouthWestLatitude = 2130771987;
			
			// aapt resource value: 0x7f010014
			public const int latLngBoundsSouthWestLongitude = 2130771988;
			
			// aapt resource value: 0x7f010006
			public const int liteMode = 2130771974;
			
			// aapt resource value: 0x7f010000
			public const int mapType = 2130771968;
			
			// aapt resource value: 0x7f01001c
			public const int scopeUris = 2130771996;
			
			// aapt resource value: 0x7f010026
			public const int selectedButtonId = 2130772006;
			
			// aapt resource value: 0x7f010024
			public const int typeface = 2130772004;
			
			// aapt resource value: 0x7f010007
			public const int uiCompass = 2130771975;
			
			// aapt resource value: 0x7f01000f
			public const int uiMapToolbar = 2130771983;
			
			// aapt resource value: 0x7f010008
			public const int uiRotateGestures = 2130771976;
			
			// aapt resource value: 0x7f010009
			public const int uiScrollGestures = 2130771977;
			
			// aapt resource value: 0x7f01000a
			public const int uiTiltGestures = 2130771978;
			
			// aapt resource value: 0x7f01000b
			public const int uiZoomControls = 2130771979;
			
			// aapt resource value: 0x7f01000c
			public const int uiZoomGestures = 2130771980;
			
			// aapt resource value: 0x7f01000d
			public const int useViewLifecycle = 2130771981;
			
			// aapt resource value: 0x7f01000e
			public const int zOrderOnTop = 2130771982;
			
			// aapt resource value: 0x7f01001d
			public const int MvxBind = 2130771997;
			
			// aapt resource value: 0x7f010021
			public const int MvxDropDownItemTemplate = 2130772001;
			
			// aapt resource value: 0x7f010022
			public const int MvxGroupItemTemplate = 2130772002;
			
			// aapt resource value: 0x7f010020
			public const int MvxItemTemplate = 2130772000;
			
			// aapt resource value: 0x7f01001e
			public const int MvxLang = 2130771998;
			
			// aapt resource value: 0x7f010023
			public const int MvxSource = 2130772003;
			
			// aapt resource value: 0x7f01001f
			public const int MvxTemplate = 2130771999;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f070012
			public const int Black = 2131165202;
			
			// aapt resource value: 0x7f070018
			public const int BottomZoneColor = 2131165208;
			
			// aapt resource value: 0x7f070017
			public const int LightGrayBackground = 2131165207;
			
			// aapt resource value: 0x7f070016
			public const int LightGrayTint = 2131165206;
			
			// aapt resource value: 0x7f070019
			public const int MiddleZoneColor = 2131165209;
			
			// aapt resource value: 0x7f070015
			public const int RedTint = 2131165205;
			
			// aapt resource value: 0x7f07001b
			public const int ToolbarBackgroundColor = 2131165211;
			
			// aapt resource value: 0x7f07001c
			public const int ToolbarButtonBackgroundColor = 2131165212;
			
			// aapt resource value: 0x7f07001a
			public const int TopZoneColor = 2131165210;
			
			// aapt resource value: 0x7f070014
			public const int Transparent = 2131165204;
			
			// aapt resource value: 0x7f070013
			public const int White = 2131165203;
			
			// aapt resource value: 0x7f07001e
			public const int common_google_signin_btn_text_dark = 2131165214;
			
			// aapt resource value: 0x7f070000
			public const int common_google_signin_btn_text_dark_default = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int common_google_signin_btn_text_dark_disabled = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int common_google_signin_btn_text_dark_focused = 2131165186;
			
			// aapt resource value: 0x7f070003
			public const int common_google_signin_btn_text_dark_pressed = 2131165187;
			
			// aapt resource value: 0x7f07001f
			public const int common_google_signin_btn_text_light = 2131165215;
			
			// aapt resource value: 0x7f070004
			public const int common_google_signin_btn_text_light_default = 2131165188;
			
			// aapt resource value: 0x7f070005
			public const int common_google_signin_btn_text_light_disabled = 2131165189;
			
			// aapt resource value: 0x7f070006
			public const int common_google_signin_btn_text_light_focused = 2131165190;
			
			// aapt resource value: 0x7f070007
			public const int common_google_signin_btn_text_light_pressed = 2131165191;
			
			// aapt resource value: 0x7f070020
			public const int common_google_signin_btn_tint = 2131165216;
			
			// aapt resource value: 0x7f070008
			public const int hockeyapp_background_header = 2131165192;
			
			// aapt resource value: 0x7f070009
			public const int hockeyapp_background_light = 2131165193;
			
			// aapt resource value: 0x7f07000a
			public const int hockeyapp_background_white = 2131165194;
			
			// aapt resource value: 0x7f07000b
			public const int hockeyapp_button_background = 2131165195;
			
			// aapt resource value: 0x7f07000c
			public const int hockeyapp_button_background_pressed = 2131165196;
			
			// aapt resource value: 0x7f07000d
			public const int hockeyapp_button_background_selected = 2131165197;
			
			// aapt resource value: 0x7f07000e
			public const int hockeyapp_text_black = 2131165198;
			
			// aapt resource value: 0x7f07000f
			public const int hockeyapp_text_light = 2131165199;
			
			// aapt resource value: 0x7f070010
			public const int hockeyapp_text_normal = 2131165200;
			
			// aapt resource value: 0x7f070011
			public const int hockeyapp_text_white = 2131165201;
			
			// aapt resource value: 0x7f07001d
			public const int draberenredtheme_color = 2131165213;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int abc_ic_menu_moreoverflow_normal_holo_dark = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int actionbarlogo = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int addmore = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int bg_pattern = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int border = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int btn_default_disabled_focused_holo_light = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int btn_default_disabled_holo_light = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int btn_default_focused_holo_light = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int btn_default_holo_light = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int btn_default_normal_holo_light = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int btn_default_pressed_holo_light = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int btn_radio_draberen = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int btn_radio_off_disabled_focused_holo_light = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int btn_radio_off_disabled_holo_light = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int btn_radio_off_focused_holo_light = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int btn_radio_off_holo_light = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int btn_radio_off_pressed_holo_light = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int btn_radio_on_disabled_focused_holo_light = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int btn_radio_on_disabled_holo_light = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int btn_radio_on_focused_holo_light = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int btn_radio_on_holo_light = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int btn_radio_on_pressed_holo_light = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int button_homescreen_232x253 = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int circle = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int classic = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int clearday = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int clearnight_87x87 = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int cloudyday = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int common_full_open_on_phone = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int common_google_signin_btn_icon_dark = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int common_google_signin_btn_icon_dark_focused = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int common_google_signin_btn_icon_dark_normal = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int common_google_signin_btn_icon_dark_normal_background = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int common_google_signin_btn_icon_disabled = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int common_google_signin_btn_icon_light = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int common_google_signin_btn_icon_light_focused = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int common_google_signin_btn_icon_light_normal = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int common_google_signin_btn_icon_light_normal_background = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int common_google_signin_btn_text_dark = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int common_google_signin_btn_text_dark_focused = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int common_google_signin_btn_text_dark_normal = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int common_google_signin_btn_text_dark_normal_background = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int common_google_signin_btn_text_disabled = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int common_google_signin_btn_text_light = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int common_google_signin_btn_text_light_focused = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int common_google_signin_btn_text_light_normal = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int common_google_signin_btn_text_light_normal_background = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int crosscountry = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int cycling = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int delete = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int detaildisclosure_black_transparent = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int drawer_shadow_dark = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int drawer_shadow_light = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int drippleday_87x87 = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int Facebook_logo_white = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int google_maps_android = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int googleg_disabled_color_18 = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int googleg_standard_color_18 = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int GraphPaperBackground = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int green_flag = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int green_pocket = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int grn_pushpin = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int hailday = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int hockeyapp_btn_background = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int homescreen_black = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int ic_activities_lightgraytint_transparent = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int ic_activities_redtint_transparent = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int ic_drawer_dark = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int ic_drawer_light = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int ic_gps_fixed_white_48dp = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int ic_gps_not_fixed_white_48dp = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int ic_gps_off_white_48dp = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int ic_keyboard_backspace_black = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int ic_launcher = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int ic_media_pause = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int ic_media_play = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int ic_media_stop = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int ic_menu_moreoverflow_normal_holo_light = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int ic_menu_refresh = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int ic_menu_revert = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int ic_news_lightgraytint_transparent = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int ic_news_redtint_transparent = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int ic_nfc = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int ic_profile_lightgraytint_transparent = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int ic_profile_redtint_transparent = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int ic_social_lightgraytint_transparent = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int ic_social_redtint_transparent = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int ic_tracking_lightgraytint_transparent = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int ic_tracking_redtint_transparent = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int ic_waxhelper_lightgraytint_transparent = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int ic_waxhelper_redtint_transparent = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int info = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int launcher = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int lightcloudyday = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int draberen_button = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int draberen_dialog = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int draberen_logo = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int draberen_symbol = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int draberenredtheme_activated_background_holo_light = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int draberenredtheme_btn_check_holo_light = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int draberenredtheme_btn_check_off_disabled_focused_holo_light = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int draberenredtheme_btn_check_off_disabled_holo_light = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int draberenredtheme_btn_check_off_focused_holo_light = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int draberenredtheme_btn_check_off_holo_light = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int draberenredtheme_btn_check_off_pressed_holo_light = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int draberenredtheme_btn_check_on_disabled_focused_holo_light = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int draberenredtheme_btn_check_on_disabled_holo_light = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int draberenredtheme_btn_check_on_focused_holo_light = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int draberenredtheme_btn_check_on_holo_light = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int draberenredtheme_btn_check_on_pressed_holo_light = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int draberenredtheme_btn_default_disabled_focused_holo_light = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int draberenredtheme_btn_default_disabled_holo_light = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int draberenredtheme_btn_default_focused_holo_light = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int draberenredtheme_btn_default_holo_light = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int draberenredtheme_btn_default_normal_holo_light = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int draberenredtheme_btn_default_pressed_holo_light = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int draberenredtheme_btn_radio_holo_light = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int draberenredtheme_btn_radio_off_disabled_focused_holo_light = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int draberenredtheme_btn_radio_off_disabled_holo_light = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int draberenredtheme_btn_radio_off_focused_holo_light = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int draberenredtheme_btn_radio_off_holo_light = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int draberenredtheme_btn_radio_off_pressed_holo_light = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int draberenredtheme_btn_radio_on_disabled_focused_holo_light = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int draberenredtheme_btn_radio_on_disabled_holo_light = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int draberenredtheme_btn_radio_on_focused_holo_light = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int draberenredtheme_btn_radio_on_holo_light = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int draberenredtheme_btn_radio_on_pressed_holo_light = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int draberenredtheme_btn_rating_star_off_focused_holo_light = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int draberenredtheme_btn_rating_star_off_normal_holo_light = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int draberenredtheme_btn_rating_star_off_pressed_holo_light = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int draberenredtheme_btn_rating_star_on_focused_holo_light = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int draberenredtheme_btn_rating_star_on_normal_holo_light = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int draberenredtheme_btn_rating_star_on_pressed_holo_light = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int draberenredtheme_btn_toggle_holo_light = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int draberenredtheme_btn_toggle_off_disabled_focused_holo_light = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int draberenredtheme_btn_toggle_off_disabled_holo_light = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int draberenredtheme_btn_toggle_off_focused_holo_light = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int draberenredtheme_btn_toggle_off_normal_holo_light = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int draberenredtheme_btn_toggle_off_pressed_holo_light = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int draberenredtheme_btn_toggle_on_disabled_focused_holo_light = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int draberenredtheme_btn_toggle_on_disabled_holo_light = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int draberenredtheme_btn_toggle_on_focused_holo_light = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int draberenredtheme_btn_toggle_on_normal_holo_light = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int draberenredtheme_btn_toggle_on_pressed_holo_light = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int draberenredtheme_edit_text_holo_light = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int draberenredtheme_fastscroll_thumb_default_holo = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int draberenredtheme_fastscroll_thumb_holo = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int draberenredtheme_fastscroll_thumb_pressed_holo = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int draberenredtheme_item_background_holo_light = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int draberenredtheme_list_activated_holo = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int draberenredtheme_list_focused_holo = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int draberenredtheme_list_longpressed_holo = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int draberenredtheme_list_pressed_holo_light = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int draberenredtheme_list_selector_background_transition_holo_light = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int draberenredtheme_list_selector_disabled_holo_light = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public const int draberenredtheme_list_selector_holo_light = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int draberenredtheme_rate_star_big_half_holo_light = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int draberenredtheme_rate_star_big_off_holo_light = 2130837661;
			
			// aapt resource value: 0x7f02009e
			public const int draberenredtheme_rate_star_big_on_holo_light = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int draberenredtheme_rate_star_small_half_holo_light = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public const int draberenredtheme_rate_star_small_off_holo_light = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int draberenredtheme_rate_star_small_on_holo_light = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public const int draberenredtheme_ratingbar_full_empty_holo_light = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public const int draberenredtheme_ratingbar_full_filled_holo_light = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public const int draberenredtheme_ratingbar_full_holo_light = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public const int draberenredtheme_ratingbar_holo_light = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public const int draberenredtheme_ratingbar_small_holo_light = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public const int draberenredtheme_spinner_background_holo_light = 2130837671;
			
			// aapt resource value: 0x7f0200a8
			public const int draberenredtheme_spinner_default_holo_light = 2130837672;
			
			// aapt resource value: 0x7f0200a9
			public const int draberenredtheme_spinner_disabled_holo_light = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int draberenredtheme_spinner_focused_holo_light = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int draberenredtheme_spinner_pressed_holo_light = 2130837675;
			
			// aapt resource value: 0x7f0200ac
			public const int draberenredtheme_switch_bg_disabled_holo_light = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public const int draberenredtheme_switch_bg_focused_holo_light = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public const int draberenredtheme_switch_bg_holo_light = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int draberenredtheme_switch_inner_holo_light = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int draberenredtheme_switch_thumb_activated_holo_light = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int draberenredtheme_switch_thumb_disabled_holo_light = 2130837681;
			
			// aapt resource value: 0x7f0200b2
			public const int draberenredtheme_switch_thumb_holo_light = 2130837682;
			
			// aapt resource value: 0x7f0200b3
			public const int draberenredtheme_switch_thumb_pressed_holo_light = 2130837683;
			
			// aapt resource value: 0x7f0200b4
			public const int draberenredtheme_switch_track_holo_light = 2130837684;
			
			// aapt resource value: 0x7f0200b5
			public const int draberenredtheme_text_select_handle_left = 2130837685;
			
			// aapt resource value: 0x7f0200b6
			public const int draberenredtheme_text_select_handle_middle = 2130837686;
			
			// aapt resource value: 0x7f0200b7
			public const int draberenredtheme_text_select_handle_right = 2130837687;
			
			// aapt resource value: 0x7f0200b8
			public const int draberenredtheme_textfield_activated_holo_light = 2130837688;
			
			// aapt resource value: 0x7f0200b9
			public const int draberenredtheme_textfield_default_holo_light = 2130837689;
			
			// aapt resource value: 0x7f0200ba
			public const int draberenredtheme_textfield_disabled_focused_holo_light = 2130837690;
			
			// aapt resource value: 0x7f0200bb
			public const int draberenredtheme_textfield_disabled_holo_light = 2130837691;
			
			// aapt resource value: 0x7f0200bc
			public const int draberenredtheme_textfield_focused_holo_light = 2130837692;
			
			// aapt resource value: 0x7f0200bd
			public const int mainmenu_activities = 2130837693;
			
			// aapt resource value: 0x7f0200be
			public const int mainmenu_activities_128 = 2130837694;
			
			// aapt resource value: 0x7f0200bf
			public const int mainmenu_compare = 2130837695;
			
			// aapt resource value: 0x7f0200c0
			public const int mainmenu_compare_128 = 2130837696;
			
			// aapt resource value: 0x7f0200c1
			public const int mainmenu_mydraberen = 2130837697;
			
			// aapt resource value: 0x7f0200c2
			public const int mainmenu_mydraberen_128 = 2130837698;
			
			// aapt resource value: 0x7f0200c3
			public const int mainmenu_news = 2130837699;
			
			// aapt resource value: 0x7f0200c4
			public const int mainmenu_news_128 = 2130837700;
			
			// aapt resource value: 0x7f0200c5
			public const int mainmenu_products = 2130837701;
			
			// aapt resource value: 0x7f0200c6
			public const int mainmenu_products_128 = 2130837702;
			
			// aapt resource value: 0x7f0200c7
			public const int mainmenu_tracking = 2130837703;
			
			// aapt resource value: 0x7f0200c8
			public const int mainmenu_tracking_128 = 2130837704;
			
			// aapt resource value: 0x7f0200c9
			public const int mainmenu_waxhelper = 2130837705;
			
			// aapt resource value: 0x7f0200ca
			public const int mainmenu_waxhelper_128 = 2130837706;
			
			// aapt resource value: 0x7f0200cb
			public const int mainmenu_youtube = 2130837707;
			
			// aapt resource value: 0x7f0200cc
			public const int mainmenu_youtube_128 = 2130837708;
			
			// aapt resource value: 0x7f0200cd
			public const int orange_pocket = 2130837709;
			
			// aapt resource value: 0x7f0200ce
			public const int partlycloudyday = 2130837710;
			
			// aapt resource value: 0x7f0200cf
			public const int partlycloudynight = 2130837711;
			
			// aapt resource value: 0x7f0200d0
			public const int purple_pocket = 2130837712;
			
			// aapt resource value: 0x7f0200d1
			public const int rainday = 2130837713;
			
			// aapt resource value: 0x7f0200d2
			public const int red_flag = 2130837714;
			
			// aapt resource value: 0x7f0200d3
			public const int red_pushpin = 2130837715;
			
			// aapt resource value: 0x7f0200d4
			public const int RightArrowButton = 2130837716;
			
			// aapt resource value: 0x7f0200d5
			public const int rotate = 2130837717;
			
			// aapt resource value: 0x7f0200d6
			public const int running = 2130837718;
			
			// aapt resource value: 0x7f0200d7
			public const int scrubber_control_disabled_holo = 2130837719;
			
			// aapt resource value: 0x7f0200d8
			public const int scrubber_control_focused_holo = 2130837720;
			
			// aapt resource value: 0x7f0200d9
			public const int scrubber_control_normal_holo = 2130837721;
			
			// aapt resource value: 0x7f0200da
			public const int scrubber_control_pressed_holo = 2130837722;
			
			// aapt resource value: 0x7f0200db
			public const int scrubber_control_selector_holo = 2130837723;
			
			// aapt resource value: 0x7f0200dc
			public const int scrubber_primary_holo = 2130837724;
			
			// aapt resource value: 0x7f0200dd
			public const int scrubber_progress_horizontal_black = 2130837725;
			
			// aapt resource value: 0x7f0200de
			public const int scrubber_progress_horizontal_holo_dark = 2130837726;
			
			// aapt resource value: 0x7f0200df
			public const int scrubber_progress_horizontal_holo_light = 2130837727;
			
			// aapt resource value: 0x7f0200e0
			public const int scrubber_secondary_holo = 2130837728;
			
			// aapt resource value: 0x7f0200e1
			public const int scrubber_track_holo_dark = 2130837729;
			
			// aapt resource value: 0x7f0200e2
			public const int scrubber_track_holo_light = 2130837730;
			
			// aapt resource value: 0x7f0200e3
			public const int selector_ic_nav_activities = 2130837731;
			
			// aapt resource value: 0x7f0200e4
			public const int selector_ic_nav_news = 2130837732;
			
			// aapt resource value: 0x7f0200e5
			public const int selector_ic_nav_profile = 2130837733;
			
			// aapt resource value: 0x7f0200e6
			public const int selector_ic_nav_social = 2130837734;
			
			// aapt resource value: 0x7f0200e7
			public const int selector_ic_nav_tracking = 2130837735;
			
			// aapt resource value: 0x7f0200e8
			public const int selector_ic_nav_waxhelper = 2130837736;
			
			// aapt resource value: 0x7f0200e9
			public const int selector_row_click_background = 2130837737;
			
			// aapt resource value: 0x7f0200ea
			public const int selector_toggle_background = 2130837738;
			
			// aapt resource value: 0x7f0200eb
			public const int selector_toggle_background_redtint = 2130837739;
			
			// aapt resource value: 0x7f0200ec
			public const int selector_toggle_pauseresume = 2130837740;
			
			// aapt resource value: 0x7f0200ed
			public const int skate = 2130837741;
			
			// aapt resource value: 0x7f0200ee
			public const int ski_645x23 = 2130837742;
			
			// aapt resource value: 0x7f0200ef
			public const int ski_champion_gray = 2130837743;
			
			// aapt resource value: 0x7f0200f0
			public const int ski_contrast = 2130837744;
			
			// aapt resource value: 0x7f0200f1
			public const int ski_left = 2130837745;
			
			// aapt resource value: 0x7f0200f2
			public const int ski_left_klisterzones = 2130837746;
			
			// aapt resource value: 0x7f0200f3
			public const int ski_left_nozones = 2130837747;
			
			// aapt resource value: 0x7f0200f4
			public const int ski_rotated = 2130837748;
			
			// aapt resource value: 0x7f0200f5
			public const int snowday = 2130837749;
			
			// aapt resource value: 0x7f0200f6
			public const int splash = 2130837750;
			
			// aapt resource value: 0x7f0200f7
			public const int tablebackground = 2130837751;
			
			// aapt resource value: 0x7f0200f8
			public const int TableBackground_320x = 2130837752;
			
			// aapt resource value: 0x7f0200f9
			public const int thunderday = 2130837753;
			
			// aapt resource value: 0x7f0200fa
			public const int tracking_pauseicon = 2130837754;
			
			// aapt resource value: 0x7f0200fb
			public const int tracking_pauseicon_inverted = 2130837755;
			
			// aapt resource value: 0x7f0200fc
			public const int tracking_playicon = 2130837756;
			
			// aapt resource value: 0x7f0200fd
			public const int tracking_playicon_inverted = 2130837757;
			
			// aapt resource value: 0x7f0200fe
			public const int tracking_playicon_red = 2130837758;
			
			// aapt resource value: 0x7f0200ff
			public const int tracking_resumeicon = 2130837759;
			
			// aapt resource value: 0x7f020100
			public const int tracking_resumeicon_inverted = 2130837760;
			
			// aapt resource value: 0x7f020101
			public const int tracking_stopicon = 2130837761;
			
			// aapt resource value: 0x7f020102
			public const int tracking_stopicon_inverted = 2130837762;
			
			// aapt resource value: 0x7f020103
			public const int Twitter_logo_white = 2130837763;
			
			// aapt resource value: 0x7f020104
			public const int YouTube_logo_black = 2130837764;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f080000
			public const int MvvmCrossTagId = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int MvxBindingTagUnique = 2131230721;
			
			// aapt resource value: 0x7f080089
			public const int abstractContainer = 2131230857;
			
			// aapt resource value: 0x7f08008b
			public const int abstractTextView = 2131230859;
			
			// aapt resource value: 0x7f080022
			public const int activities = 2131230754;
			
			// aapt resource value: 0x7f080020
			public const int activitieslist = 2131230752;
			
			// aapt resource value: 0x7f08008f
			public const int activityDetails = 2131230863;
			
			// aapt resource value: 0x7f080094
			public const int activityHeader = 2131230868;
			
			// aapt resource value: 0x7f0800a9
			public const int activitytypebuttons = 2131230889;
			
			// aapt resource value: 0x7f080045
			public const int addImage = 2131230789;
			
			// aapt resource value: 0x7f08007e
			public const int addMoreCell = 2131230846;
			
			// aapt resource value: 0x7f080082
			public const int addMoreIndicator = 2131230850;
			
			// aapt resource value: 0x7f08007f
			public const int addnewski = 2131230847;
			
			// aapt resource value: 0x7f080024
			public const int addskicaption = 2131230756;
			
			// aapt resource value: 0x7f080023
			public const int addskidialog = 2131230755;
			
			// aapt resource value: 0x7f080119
			public const int addskinfc = 2131231001;
			
			// aapt resource value: 0x7f08011a
			public const int addskiserial = 2131231002;
			
			// aapt resource value: 0x7f080007
			public const int adjust_height = 2131230727;
			
			// aapt resource value: 0x7f080008
			public const int adjust_width = 2131230728;
			
			// aapt resource value: 0x7f080107
			public const int adjusttemperaturelink = 2131230983;
			
			// aapt resource value: 0x7f0800f3
			public const int applyGliderText = 2131230963;
			
			// aapt resource value: 0x7f08008d
			public const int authorTextView = 2131230861;
			
			// aapt resource value: 0x7f08000c
			public const int auto = 2131230732;
			
			// aapt resource value: 0x7f0800b3
			public const int back = 2131230899;
			
			// aapt resource value: 0x7f0800db
			public const int birthdate = 2131230939;
			
			// aapt resource value: 0x7f080090
			public const int bottomContainer = 2131230864;
			
			// aapt resource value: 0x7f08009b
			public const int bottomRow = 2131230875;
			
			// aapt resource value: 0x7f080053
			public const int button_add_response = 2131230803;
			
			// aapt resource value: 0x7f08004e
			public const int button_attachment = 2131230798;
			
			// aapt resource value: 0x7f080058
			public const int button_login = 2131230808;
			
			// aapt resource value: 0x7f080054
			public const int button_refresh = 2131230804;
			
			// aapt resource value: 0x7f08004f
			public const int button_send = 2131230799;
			
			// aapt resource value: 0x7f08005c
			public const int button_update = 2131230812;
			
			// aapt resource value: 0x7f080026
			public const int buttonsLine = 2131230758;
			
			// aapt resource value: 0x7f08008c
			public const int byline = 2131230860;
			
			// aapt resource value: 0x7f08008a
			public const int bylineContainer = 2131230858;
			
			// aapt resource value: 0x7f0800f2
			public const int camberfullweight = 2131230962;
			
			// aapt resource value: 0x7f0800f1
			public const int camberhalfweight = 2131230961;
			
			// aapt resource value: 0x7f080028
			public const int cancelbutton = 2131230760;
			
			// aapt resource value: 0x7f0800ab
			public const int classcbutton = 2131230891;
			
			// aapt resource value: 0x7f08003f
			public const int coarsegrindcbutton = 2131230783;
			
			// aapt resource value: 0x7f080116
			public const int compare = 2131230998;
			
			// aapt resource value: 0x7f08006e
			public const int condition = 2131230830;
			
			// aapt resource value: 0x7f08006b
			public const int conditioncontainer = 2131230827;
			
			// aapt resource value: 0x7f08006f
			public const int conditiontext = 2131230831;
			
			// aapt resource value: 0x7f0800a3
			public const int contentframe = 2131230883;
			
			// aapt resource value: 0x7f08000f
			public const int custom_black = 2131230735;
			
			// aapt resource value: 0x7f080010
			public const int custom_black_italic = 2131230736;
			
			// aapt resource value: 0x7f080011
			public const int custom_bold = 2131230737;
			
			// aapt resource value: 0x7f080012
			public const int custom_bold_italic = 2131230738;
			
			// aapt resource value: 0x7f080013
			public const int custom_condensed = 2131230739;
			
			// aapt resource value: 0x7f080014
			public const int custom_condensed_bold = 2131230740;
			
			// aapt resource value: 0x7f080015
			public const int custom_condensed_bold_italic = 2131230741;
			
			// aapt resource value: 0x7f080016
			public const int custom_condensed_italic = 2131230742;
			
			// aapt resource value: 0x7f080017
			public const int custom_italic = 2131230743;
			
			// aapt resource value: 0x7f080018
			public const int custom_light = 2131230744;
			
			// aapt resource value: 0x7f080019
			public const int custom_light_italic = 2131230745;
			
			// aapt resource value: 0x7f08001a
			public const int custom_medium = 2131230746;
			
			// aapt resource value: 0x7f08001b
			public const int custom_medium_italic = 2131230747;
			
			// aapt resource value: 0x7f08001c
			public const int custom_regular = 2131230748;
			
			// aapt resource value: 0x7f08001d
			public const int custom_thin = 2131230749;
			
			// aapt resource value: 0x7f08001e
			public const int custom_thin_italic = 2131230750;
			
			// aapt resource value: 0x7f08000d
			public const int dark = 2131230733;
			
			// aapt resource value: 0x7f08002b
			public const int datepicker = 2131230763;
			
			// aapt resource value: 0x7f080078
			public const int deleteSki = 2131230840;
			
			// aapt resource value: 0x7f080069
			public const int detailDisclosure = 2131230825;
			
			// aapt resource value: 0x7f080092
			public const int discardactivity = 2131230866;
			
			// aapt resource value: 0x7f0800a1
			public const int drawer_layout = 2131230881;
			
			// aapt resource value: 0x7f080033
			public const int email = 2131230771;
			
			// aapt resource value: 0x7f08002c
			public const int errordialog = 2131230764;
			
			// aapt resource value: 0x7f080030
			public const int errortext = 2131230768;
			
			// aapt resource value: 0x7f08009f
			public const int experience = 2131230879;
			
			// aapt resource value: 0x7f08010c
			public const int extraweightadjuster = 2131230988;
			
			// aapt resource value: 0x7f08010d
			public const int extraweightseekbar = 2131230989;
			
			// aapt resource value: 0x7f080111
			public const int facebook = 2131230993;
			
			// aapt resource value: 0x7f08003e
			public const int finegrindbutton = 2131230782;
			
			// aapt resource value: 0x7f0800c9
			public const int firstRowDivider = 2131230921;
			
			// aapt resource value: 0x7f0800d8
			public const int firstname = 2131230936;
			
			// aapt resource value: 0x7f0800d7
			public const int forgottenPassword = 2131230935;
			
			// aapt resource value: 0x7f080035
			public const int fragment_container = 2131230773;
			
			// aapt resource value: 0x7f080037
			public const int frameLayout1 = 2131230775;
			
			// aapt resource value: 0x7f080079
			public const int gallery1 = 2131230841;
			
			// aapt resource value: 0x7f08007a
			public const int gallery2 = 2131230842;
			
			// aapt resource value: 0x7f0800c6
			public const int gpsstatus_image = 2131230918;
			
			// aapt resource value: 0x7f080071
			public const int grind = 2131230833;
			
			// aapt resource value: 0x7f08003d
			public const int grindbuttons = 2131230781;
			
			// aapt resource value: 0x7f080070
			public const int grindcontainer = 2131230832;
			
			// aapt resource value: 0x7f08003b
			public const int grindheader = 2131230779;
			
			// aapt resource value: 0x7f08003c
			public const int grindhistory = 2131230780;
			
			// aapt resource value: 0x7f080072
			public const int grindtext = 2131230834;
			
			// aapt resource value: 0x7f0800b0
			public const int hardwaxbutton = 2131230896;
			
			// aapt resource value: 0x7f08006a
			public const int header = 2131230826;
			
			// aapt resource value: 0x7f0800dd
			public const int height = 2131230941;
			
			// aapt resource value: 0x7f080002
			public const int hybrid = 2131230722;
			
			// aapt resource value: 0x7f080081
			public const int ic_nfc = 2131230849;
			
			// aapt resource value: 0x7f080009
			public const int icon_only = 2131230729;
			
			// aapt resource value: 0x7f08002e
			public const int imageView1 = 2131230766;
			
			// aapt resource value: 0x7f0800fc
			public const int imageView2 = 2131230972;
			
			// aapt resource value: 0x7f0800fe
			public const int imageView3 = 2131230974;
			
			// aapt resource value: 0x7f080063
			public const int imageViewActivity = 2131230819;
			
			// aapt resource value: 0x7f080064
			public const int imageViewWeather = 2131230820;
			
			// aapt resource value: 0x7f080105
			public const int imageWeatherIcon = 2131230981;
			
			// aapt resource value: 0x7f080062
			public const int infotext = 2131230818;
			
			// aapt resource value: 0x7f08004a
			public const int input_email = 2131230794;
			
			// aapt resource value: 0x7f08004c
			public const int input_message = 2131230796;
			
			// aapt resource value: 0x7f080049
			public const int input_name = 2131230793;
			
			// aapt resource value: 0x7f080057
			public const int input_password = 2131230807;
			
			// aapt resource value: 0x7f08004b
			public const int input_subject = 2131230795;
			
			// aapt resource value: 0x7f080068
			public const int isSaved = 2131230824;
			
			// aapt resource value: 0x7f0800b1
			public const int klisterbutton = 2131230897;
			
			// aapt resource value: 0x7f08005e
			public const int label_author = 2131230814;
			
			// aapt resource value: 0x7f08005f
			public const int label_date = 2131230815;
			
			// aapt resource value: 0x7f080051
			public const int label_last_updated = 2131230801;
			
			// aapt resource value: 0x7f080046
			public const int label_message = 2131230790;
			
			// aapt resource value: 0x7f080060
			public const int label_text = 2131230816;
			
			// aapt resource value: 0x7f08005a
			public const int label_title = 2131230810;
			
			// aapt resource value: 0x7f08005b
			public const int label_version = 2131230811;
			
			// aapt resource value: 0x7f0800d9
			public const int lastname = 2131230937;
			
			// aapt resource value: 0x7f08000e
			public const int light = 2131230734;
			
			// aapt resource value: 0x7f08001f
			public const int linearLayout1 = 2131230751;
			
			// aapt resource value: 0x7f0800e2
			public const int linearLayout10 = 2131230946;
			
			// aapt resource value: 0x7f08002d
			public const int linearLayout2 = 2131230765;
			
			// aapt resource value: 0x7f08002f
			public const int linearLayout3 = 2131230767;
			
			// aapt resource value: 0x7f080031
			public const int linearLayout4 = 2131230769;
			
			// aapt resource value: 0x7f0800c7
			public const int linearLayout5 = 2131230919;
			
			// aapt resource value: 0x7f080099
			public const int linearLayout8 = 2131230873;
			
			// aapt resource value: 0x7f0800cd
			public const int linearLayout9 = 2131230925;
			
			// aapt resource value: 0x7f080061
			public const int list_attachments = 2131230817;
			
			// aapt resource value: 0x7f080055
			public const int list_feedback_messages = 2131230805;
			
			// aapt resource value: 0x7f0800d6
			public const int loginStatus = 2131230934;
			
			// aapt resource value: 0x7f080095
			public const int mainContainer = 2131230869;
			
			// aapt resource value: 0x7f0800c5
			public const int mainTrackingInfo = 2131230917;
			
			// aapt resource value: 0x7f080039
			public const int map = 2131230777;
			
			// aapt resource value: 0x7f08009d
			public const int mapContainer = 2131230877;
			
			// aapt resource value: 0x7f08009e
			public const int mapIcon = 2131230878;
			
			// aapt resource value: 0x7f080117
			public const int menu_overflow = 2131230999;
			
			// aapt resource value: 0x7f080038
			public const int menutext = 2131230776;
			
			// aapt resource value: 0x7f0800ca
			public const int middleRow = 2131230922;
			
			// aapt resource value: 0x7f0800f4
			public const int moreInfoIcon = 2131230964;
			
			// aapt resource value: 0x7f0800ad
			public const int newbutton = 2131230893;
			
			// aapt resource value: 0x7f080086
			public const int news = 2131230854;
			
			// aapt resource value: 0x7f080085
			public const int newslist = 2131230853;
			
			// aapt resource value: 0x7f080084
			public const int newslistframe = 2131230852;
			
			// aapt resource value: 0x7f080003
			public const int none = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int normal = 2131230724;
			
			// aapt resource value: 0x7f0800a0
			public const int notes = 2131230880;
			
			// aapt resource value: 0x7f080091
			public const int notesLayout = 2131230865;
			
			// aapt resource value: 0x7f080027
			public const int okbutton = 2131230759;
			
			// aapt resource value: 0x7f0800ae
			public const int oldbutton = 2131230894;
			
			// aapt resource value: 0x7f0800d5
			public const int password = 2131230933;
			
			// aapt resource value: 0x7f0800d0
			public const int pauseresumebutton = 2131230928;
			
			// aapt resource value: 0x7f0800e1
			public const int placeholder1 = 2131230945;
			
			// aapt resource value: 0x7f0800f0
			public const int placeholder2 = 2131230960;
			
			// aapt resource value: 0x7f080118
			public const int products = 2131231000;
			
			// aapt resource value: 0x7f080036
			public const int profile = 2131230774;
			
			// aapt resource value: 0x7f0800b2
			public const int progress_overlay = 2131230898;
			
			// aapt resource value: 0x7f0800f7
			public const int radioGroup1 = 2131230967;
			
			// aapt resource value: 0x7f0800f9
			public const int radiobuttonklister = 2131230969;
			
			// aapt resource value: 0x7f0800f8
			public const int radiobuttonwax = 2131230968;
			
			// aapt resource value: 0x7f080029
			public const int rfidnumber = 2131230761;
			
			// aapt resource value: 0x7f080041
			public const int roundgrindbutton = 2131230785;
			
			// aapt resource value: 0x7f080005
			public const int satellite = 2131230725;
			
			// aapt resource value: 0x7f080093
			public const int saveactivity = 2131230867;
			
			// aapt resource value: 0x7f080043
			public const int savegrind = 2131230787;
			
			// aapt resource value: 0x7f0800cc
			public const int secondRowDivider = 2131230924;
			
			// aapt resource value: 0x7f080104
			public const int seekBar1 = 2131230980;
			
			// aapt resource value: 0x7f08003a
			public const int selectedSkiContainer = 2131230778;
			
			// aapt resource value: 0x7f0800a2
			public const int selectedskiheader = 2131230882;
			
			// aapt resource value: 0x7f0800b5
			public const int selectedskiimage = 2131230901;
			
			// aapt resource value: 0x7f0800b6
			public const int selectedskiname = 2131230902;
			
			// aapt resource value: 0x7f080096
			public const int separator1 = 2131230870;
			
			// aapt resource value: 0x7f08009a
			public const int separator2 = 2131230874;
			
			// aapt resource value: 0x7f08009c
			public const int separator3 = 2131230876;
			
			// aapt resource value: 0x7f08002a
			public const int serialnumber = 2131230762;
			
			// aapt resource value: 0x7f080040
			public const int sharpgrindbutton = 2131230784;
			
			// aapt resource value: 0x7f0800aa
			public const int skatingbutton = 2131230890;
			
			// aapt resource value: 0x7f080075
			public const int skiimage = 2131230837;
			
			// aapt resource value: 0x7f08007d
			public const int skilist = 2131230845;
			
			// aapt resource value: 0x7f08007c
			public const int skilistLayout = 2131230844;
			
			// aapt resource value: 0x7f080025
			public const int skinamefield = 2131230757;
			
			// aapt resource value: 0x7f080076
			public const int skinametext = 2131230838;
			
			// aapt resource value: 0x7f080077
			public const int skisbtitletext = 2131230839;
			
			// aapt resource value: 0x7f0800b4
			public const int skiselectorcontainer = 2131230900;
			
			// aapt resource value: 0x7f0800e3
			public const int skizonesimageview = 2131230947;
			
			// aapt resource value: 0x7f080073
			public const int snow = 2131230835;
			
			// aapt resource value: 0x7f0800ac
			public const int snowagebuttons = 2131230892;
			
			// aapt resource value: 0x7f0800b9
			public const int snowcoldspinner = 2131230905;
			
			// aapt resource value: 0x7f0800b8
			public const int snowheader = 2131230904;
			
			// aapt resource value: 0x7f0800af
			public const int snowtemperaturebuttons = 2131230895;
			
			// aapt resource value: 0x7f080074
			public const int snowtext = 2131230836;
			
			// aapt resource value: 0x7f0800ba
			public const int snowwarmspinner = 2131230906;
			
			// aapt resource value: 0x7f0800c3
			public const int social = 2131230915;
			
			// aapt resource value: 0x7f08010f
			public const int socialbar = 2131230991;
			
			// aapt resource value: 0x7f0800bc
			public const int space0 = 2131230908;
			
			// aapt resource value: 0x7f0800be
			public const int space1 = 2131230910;
			
			// aapt resource value: 0x7f0800bf
			public const int space2 = 2131230911;
			
			// aapt resource value: 0x7f0800c0
			public const int space3 = 2131230912;
			
			// aapt resource value: 0x7f0800c1
			public const int space4 = 2131230913;
			
			// aapt resource value: 0x7f0800c2
			public const int space5 = 2131230914;
			
			// aapt resource value: 0x7f0800c4
			public const int space6 = 2131230916;
			
			// aapt resource value: 0x7f08000a
			public const int standard = 2131230730;
			
			// aapt resource value: 0x7f0800ff
			public const int startbutton = 2131230975;
			
			// aapt resource value: 0x7f0800a6
			public const int starttrackingbutton = 2131230886;
			
			// aapt resource value: 0x7f0800a7
			public const int starttrackingtext = 2131230887;
			
			// aapt resource value: 0x7f0800b7
			public const int statistics = 2131230903;
			
			// aapt resource value: 0x7f0800cf
			public const int stopbutton = 2131230927;
			
			// aapt resource value: 0x7f08006c
			public const int structure = 2131230828;
			
			// aapt resource value: 0x7f08006d
			public const int structuretext = 2131230829;
			
			// aapt resource value: 0x7f080042
			public const int tableholder = 2131230786;
			
			// aapt resource value: 0x7f080006
			public const int terrain = 2131230726;
			
			// aapt resource value: 0x7f080032
			public const int textView1 = 2131230770;
			
			// aapt resource value: 0x7f08010b
			public const int textView10 = 2131230987;
			
			// aapt resource value: 0x7f0800e5
			public const int textView13 = 2131230949;
			
			// aapt resource value: 0x7f0800e4
			public const int textView14 = 2131230948;
			
			// aapt resource value: 0x7f0800e6
			public const int textView15 = 2131230950;
			
			// aapt resource value: 0x7f080034
			public const int textView2 = 2131230772;
			
			// aapt resource value: 0x7f0800cb
			public const int textView3 = 2131230923;
			
			// aapt resource value: 0x7f0800dc
			public const int textView4 = 2131230940;
			
			// aapt resource value: 0x7f080098
			public const int textView5 = 2131230872;
			
			// aapt resource value: 0x7f0800df
			public const int textView6 = 2131230943;
			
			// aapt resource value: 0x7f0800da
			public const int textView7 = 2131230938;
			
			// aapt resource value: 0x7f0800ce
			public const int textView8 = 2131230926;
			
			// aapt resource value: 0x7f080109
			public const int textView9 = 2131230985;
			
			// aapt resource value: 0x7f080065
			public const int textViewActivityName = 2131230821;
			
			// aapt resource value: 0x7f080114
			public const int textViewDesc = 2131230996;
			
			// aapt resource value: 0x7f080067
			public const int textViewDistance = 2131230823;
			
			// aapt resource value: 0x7f080044
			public const int textViewLabel = 2131230788;
			
			// aapt resource value: 0x7f080080
			public const int textViewNfc = 2131230848;
			
			// aapt resource value: 0x7f080066
			public const int textViewStartDate = 2131230822;
			
			// aapt resource value: 0x7f080115
			public const int textViewStats = 2131230997;
			
			// aapt resource value: 0x7f080088
			public const int textViewTitle = 2131230856;
			
			// aapt resource value: 0x7f080056
			public const int text_headline = 2131230806;
			
			// aapt resource value: 0x7f080087
			public const int thumbImageView = 2131230855;
			
			// aapt resource value: 0x7f0800bb
			public const int toolbar = 2131230907;
			
			// aapt resource value: 0x7f080021
			public const int toolbarView = 2131230753;
			
			// aapt resource value: 0x7f08008e
			public const int topLevelLayout = 2131230862;
			
			// aapt resource value: 0x7f080097
			public const int topRow = 2131230871;
			
			// aapt resource value: 0x7f0800fd
			public const int trackbutton = 2131230973;
			
			// aapt resource value: 0x7f0800a8
			public const int tracking = 2131230888;
			
			// aapt resource value: 0x7f080110
			public const int twitter = 2131230992;
			
			// aapt resource value: 0x7f0800c8
			public const int txtSpeed = 2131230920;
			
			// aapt resource value: 0x7f0800d4
			public const int userage = 2131230932;
			
			// aapt resource value: 0x7f0800d3
			public const int userheight = 2131230931;
			
			// aapt resource value: 0x7f08007b
			public const int userinfo = 2131230843;
			
			// aapt resource value: 0x7f0800d1
			public const int username = 2131230929;
			
			// aapt resource value: 0x7f0800d2
			public const int userweight = 2131230930;
			
			// aapt resource value: 0x7f080059
			public const int view_header = 2131230809;
			
			// aapt resource value: 0x7f0800a4
			public const int waitingImageView = 2131230884;
			
			// aapt resource value: 0x7f0800a5
			public const int waitingtext = 2131230885;
			
			// aapt resource value: 0x7f0800fb
			public const int waxbutton = 2131230971;
			
			// aapt resource value: 0x7f080106
			public const int waxheader = 2131230982;
			
			// aapt resource value: 0x7f0800bd
			public const int waxhelper = 2131230909;
			
			// aapt resource value: 0x7f0800f5
			public const int waxhelperContainer = 2131230965;
			
			// aapt resource value: 0x7f0800e0
			public const int waxhelpercontainer = 2131230944;
			
			// aapt resource value: 0x7f0800e8
			public const int waxleftzone1 = 2131230952;
			
			// aapt resource value: 0x7f0800eb
			public const int waxleftzone2 = 2131230955;
			
			// aapt resource value: 0x7f0800ee
			public const int waxleftzone3 = 2131230958;
			
			// aapt resource value: 0x7f0800e9
			public const int waxrightzone1 = 2131230953;
			
			// aapt resource value: 0x7f0800ec
			public const int waxrightzone2 = 2131230956;
			
			// aapt resource value: 0x7f0800ef
			public const int waxrightzone3 = 2131230959;
			
			// aapt resource value: 0x7f0800fa
			public const int weatherbutton = 2131230970;
			
			// aapt resource value: 0x7f080101
			public const int weatherdatetext = 2131230977;
			
			// aapt resource value: 0x7f080100
			public const int weatherdaytext = 2131230976;
			
			// aapt resource value: 0x7f080102
			public const int weatherimage = 2131230978;
			
			// aapt resource value: 0x7f080103
			public const int weathertemperaturetext = 2131230979;
			
			// aapt resource value: 0x7f080083
			public const int webView = 2131230851;
			
			// aapt resource value: 0x7f08005d
			public const int web_update_details = 2131230813;
			
			// aapt resource value: 0x7f0800de
			public const int weight = 2131230942;
			
			// aapt resource value: 0x7f080108
			public const int weightAdjuster = 2131230984;
			
			// aapt resource value: 0x7f0800f6
			public const int weightadjustercontainer = 2131230966;
			
			// aapt resource value: 0x7f08010a
			public const int weightseekbar = 2131230986;
			
			// aapt resource value: 0x7f08000b
			public const int wide = 2131230731;
			
			// aapt resource value: 0x7f08004d
			public const int wrapper_attachments = 2131230797;
			
			// aapt resource value: 0x7f080048
			public const int wrapper_feedback = 2131230792;
			
			// aapt resource value: 0x7f080047
			public const int wrapper_feedback_scroll = 2131230791;
			
			// aapt resource value: 0x7f080050
			public const int wrapper_messages = 2131230800;
			
			// aapt resource value: 0x7f080052
			public const int wrapper_messages_buttons = 2131230802;
			
			// aapt resource value: 0x7f080112
			public const int youtube = 2131230994;
			
			// aapt resource value: 0x7f080113
			public const int youtubelist = 2131230995;
			
			// aapt resource value: 0x7f08010e
			public const int youtubelistframe = 2131230990;
			
			// aapt resource value: 0x7f0800e7
			public const int zoneone = 2131230951;
			
			// aapt resource value: 0x7f0800ed
			public const int zonethree = 2131230957;
			
			// aapt resource value: 0x7f0800ea
			public const int zonetwo = 2131230954;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			// aapt resource value: 0x7f050000
			public const int google_play_services_version = 2131034112;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int actionbar = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int activities = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int activitieslist = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int addskidialog = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int addskirfiddialog = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int addskiserialdialog = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int datepickerview = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int errordialog = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int forgotpassword = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int fragmenthost = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int galleryitem = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int googlemap = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int grindhistory = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int grindselector = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int grindtypeselector = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int grindview = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int hockeyapp_activity_expiry_info = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int hockeyapp_activity_feedback = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int hockeyapp_activity_login = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int hockeyapp_activity_update = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int hockeyapp_fragment_update = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int hockeyapp_view_feedback_message = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int home = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int infodialogview = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int listitem_activities = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int listitem_grindhistory = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int listitem_ski = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int listitemmenu_ski = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int mainmenu = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int mydraberen = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int NewsItemView = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int newslist = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int newslistitem = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int posttracking = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int posttracking_activitydetails = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int posttracking_ratingandnotes = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int prepareski = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int prepareski_activitytypeselector = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int prepareski_snowageselector = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int prepareski_snowtemperatureselector = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int prepareski_waxtypeselectorprepareski = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int progress_overlay = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int selectedski = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int skidetails = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int skidetailscomponent = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int snowselector = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int statisticsview = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int toolbar = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int tracking = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int trackingcontrol = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int usereditprofile = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int userinfosummary = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int userlogon = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int userregistrationfirst = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int userregistrationsecond = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int waxhelper = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int waxhelper_camberheight = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int waxhelper_waxtypeselector = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int waxhelperview = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int waxtypeselectorradio = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int weatherandwaxnavigator = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int weatheritem = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int weatheritemdetails = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int weatherselect_spinnerrow = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int weatherselector = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int weathershortcut = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int weightadjuster = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int YouTubeList = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int YouTubeListItem = 2130903108;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f0a0000
			public const int mainmenu = 2131361792;
			
			// aapt resource value: 0x7f0a0001
			public const int mydraberenmenu = 2131361793;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f060063
			public const int ApplicationName = 2131099747;
			
			// aapt resource value: 0x7f060065
			public const int DrawerClose = 2131099749;
			
			// aapt resource value: 0x7f060064
			public const int DrawerOpen = 2131099748;
			
			// aapt resource value: 0x7f060066
			public const int ForgottenPassword = 2131099750;
			
			// aapt resource value: 0x7f060001
			public const int common_google_play_services_enable_button = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int common_google_play_services_enable_text = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int common_google_play_services_enable_title = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int common_google_play_services_install_button = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int common_google_play_services_install_text = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int common_google_play_services_install_title = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int common_google_play_services_notification_ticker = 2131099655;
			
			// aapt resource value: 0x7f060000
			public const int common_google_play_services_unknown_issue = 2131099648;
			
			// aapt resource value: 0x7f060008
			public const int common_google_play_services_unsupported_text = 2131099656;
			
			// aapt resource value: 0x7f060009
			public const int common_google_play_services_update_button = 2131099657;
			
			// aapt resource value: 0x7f06000a
			public const int common_google_play_services_update_text = 2131099658;
			
			// aapt resource value: 0x7f06000b
			public const int common_google_play_services_update_title = 2131099659;
			
			// aapt resource value: 0x7f06000c
			public const int common_google_play_services_updating_text = 2131099660;
			
			// aapt resource value: 0x7f06000d
			public const int common_google_play_services_wear_update_text = 2131099661;
			
			// aapt resource value: 0x7f06000e
			public const int common_open_on_phone = 2131099662;
			
			// aapt resource value: 0x7f06000f
			public const int common_signin_button_text = 2131099663;
			
			// aapt resource value: 0x7f060010
			public const int common_signin_button_text_long = 2131099664;
			
			// aapt resource value: 0x7f060012
			public const int hockeyapp_crash_dialog_app_name_fallback = 2131099666;
			
			// aapt resource value: 0x7f060013
			public const int hockeyapp_crash_dialog_message = 2131099667;
			
			// aapt resource value: 0x7f060014
			public const int hockeyapp_crash_dialog_negative_button = 2131099668;
			
			// aapt resource value: 0x7f060015
			public const int hockeyapp_crash_dialog_neutral_button = 2131099669;
			
			// aapt resource value: 0x7f060016
			public const int hockeyapp_crash_dialog_positive_button = 2131099670;
			
			// aapt resource value: 0x7f060017
			public const int hockeyapp_crash_dialog_title = 2131099671;
			
			// aapt resource value: 0x7f060018
			public const int hockeyapp_dialog_error_message = 2131099672;
			
			// aapt resource value: 0x7f060019
			public const int hockeyapp_dialog_error_title = 2131099673;
			
			// aapt resource value: 0x7f06001a
			public const int hockeyapp_dialog_negative_button = 2131099674;
			
			// aapt resource value: 0x7f06001b
			public const int hockeyapp_dialog_positive_button = 2131099675;
			
			// aapt resource value: 0x7f06001c
			public const int hockeyapp_download_failed_dialog_message = 2131099676;
			
			// aapt resource value: 0x7f06001d
			public const int hockeyapp_download_failed_dialog_negative_button = 2131099677;
			
			// aapt resource value: 0x7f06001e
			public const int hockeyapp_download_failed_dialog_positive_button = 2131099678;
			
			// aapt resource value: 0x7f06001f
			public const int hockeyapp_download_failed_dialog_title = 2131099679;
			
			// aapt resource value: 0x7f060020
			public const int hockeyapp_error_no_network_message = 2131099680;
			
			// aapt resource value: 0x7f060021
			public const int hockeyapp_expiry_info_text = 2131099681;
			
			// aapt resource value: 0x7f060022
			public const int hockeyapp_expiry_info_title = 2131099682;
			
			// aapt resource value: 0x7f060023
			public const int hockeyapp_feedback_attach_file = 2131099683;
			
			// aapt resource value: 0x7f060024
			public const int hockeyapp_feedback_attach_picture = 2131099684;
			
			// aapt resource value: 0x7f060025
			public const int hockeyapp_feedback_attachment_added = 2131099685;
			
			// aapt resource value: 0x7f060026
			public const int hockeyapp_feedback_attachment_button_text = 2131099686;
			
			// aapt resource value: 0x7f060027
			public const int hockeyapp_feedback_attachment_error = 2131099687;
			
			// aapt resource value: 0x7f060028
			public const int hockeyapp_feedback_attachment_loading = 2131099688;
			
			// aapt resource value: 0x7f060029
			public const int hockeyapp_feedback_attachment_remove_description = 2131099689;
			
			// aapt resource value: 0x7f06002a
			public const int hockeyapp_feedback_attachment_removed = 2131099690;
			
			// aapt resource value: 0x7f06002b
			public const int hockeyapp_feedback_email_hint = 2131099691;
			
			// aapt resource value: 0x7f06002c
			public const int hockeyapp_feedback_email_hint_required = 2131099692;
			
			// aapt resource value: 0x7f06002d
			public const int hockeyapp_feedback_failed_text = 2131099693;
			
			// aapt resource value: 0x7f06002e
			public const int hockeyapp_feedback_failed_title = 2131099694;
			
			// aapt resource value: 0x7f06002f
			public const int hockeyapp_feedback_fetching_feedback_text = 2131099695;
			
			// aapt resource value: 0x7f060030
			public const int hockeyapp_feedback_generic_error = 2131099696;
			
			// aapt resource value: 0x7f060031
			public const int hockeyapp_feedback_last_updated_text = 2131099697;
			
			// aapt resource value: 0x7f060032
			public const int hockeyapp_feedback_max_attachments_allowed = 2131099698;
			
			// aapt resource value: 0x7f060033
			public const int hockeyapp_feedback_message_hint = 2131099699;
			
			// aapt resource value: 0x7f060034
			public const int hockeyapp_feedback_message_hint_required = 2131099700;
			
			// aapt resource value: 0x7f060035
			public const int hockeyapp_feedback_name_hint = 2131099701;
			
			// aapt resource value: 0x7f060036
			public const int hockeyapp_feedback_name_hint_required = 2131099702;
			
			// aapt resource value: 0x7f060037
			public const int hockeyapp_feedback_refresh_button_text = 2131099703;
			
			// aapt resource value: 0x7f060038
			public const int hockeyapp_feedback_response_button_text = 2131099704;
			
			// aapt resource value: 0x7f060039
			public const int hockeyapp_feedback_select_file = 2131099705;
			
			// aapt resource value: 0x7f06003a
			public const int hockeyapp_feedback_select_picture = 2131099706;
			
			// aapt resource value: 0x7f06003b
			public const int hockeyapp_feedback_send_button_text = 2131099707;
			
			// aapt resource value: 0x7f06003c
			public const int hockeyapp_feedback_send_generic_error = 2131099708;
			
			// aapt resource value: 0x7f06003d
			public const int hockeyapp_feedback_send_network_error = 2131099709;
			
			// aapt resource value: 0x7f06003e
			public const int hockeyapp_feedback_sending_feedback_text = 2131099710;
			
			// aapt resource value: 0x7f06003f
			public const int hockeyapp_feedback_sent_toast = 2131099711;
			
			// aapt resource value: 0x7f060040
			public const int hockeyapp_feedback_subject_hint = 2131099712;
			
			// aapt resource value: 0x7f060041
			public const int hockeyapp_feedback_subject_hint_required = 2131099713;
			
			// aapt resource value: 0x7f060042
			public const int hockeyapp_feedback_title = 2131099714;
			
			// aapt resource value: 0x7f060043
			public const int hockeyapp_feedback_validate_email_empty = 2131099715;
			
			// aapt resource value: 0x7f060044
			public const int hockeyapp_feedback_validate_email_error = 2131099716;
			
			// aapt resource value: 0x7f060045
			public const int hockeyapp_feedback_validate_name_error = 2131099717;
			
			// aapt resource value: 0x7f060046
			public const int hockeyapp_feedback_validate_subject_error = 2131099718;
			
			// aapt resource value: 0x7f060047
			public const int hockeyapp_feedback_validate_text_error = 2131099719;
			
			// aapt resource value: 0x7f060048
			public const int hockeyapp_login_email_hint = 2131099720;
			
			// aapt resource value: 0x7f060049
			public const int hockeyapp_login_email_hint_required = 2131099721;
			
			// aapt resource value: 0x7f06004a
			public const int hockeyapp_login_headline_text = 2131099722;
			
			// aapt resource value: 0x7f06004b
			public const int hockeyapp_login_headline_text_email_only = 2131099723;
			
			// aapt resource value: 0x7f06004c
			public const int hockeyapp_login_login_button_text = 2131099724;
			
			// aapt resource value: 0x7f06004d
			public const int hockeyapp_login_missing_credentials_toast = 2131099725;
			
			// aapt resource value: 0x7f06004e
			public const int hockeyapp_login_password_hint = 2131099726;
			
			// aapt resource value: 0x7f06004f
			public const int hockeyapp_login_password_hint_required = 2131099727;
			
			// aapt resource value: 0x7f060050
			public const int hockeyapp_paint_dialog_message = 2131099728;
			
			// aapt resource value: 0x7f060051
			public const int hockeyapp_paint_dialog_negative_button = 2131099729;
			
			// aapt resource value: 0x7f060052
			public const int hockeyapp_paint_dialog_neutral_button = 2131099730;
			
			// aapt resource value: 0x7f060053
			public const int hockeyapp_paint_dialog_positive_button = 2131099731;
			
			// aapt resource value: 0x7f060054
			public const int hockeyapp_paint_indicator_toast = 2131099732;
			
			// aapt resource value: 0x7f060055
			public const int hockeyapp_paint_menu_clear = 2131099733;
			
			// aapt resource value: 0x7f060056
			public const int hockeyapp_paint_menu_save = 2131099734;
			
			// aapt resource value: 0x7f060057
			public const int hockeyapp_paint_menu_undo = 2131099735;
			
			// aapt resource value: 0x7f060058
			public const int hockeyapp_permission_dialog_negative_button = 2131099736;
			
			// aapt resource value: 0x7f060059
			public const int hockeyapp_permission_dialog_positive_button = 2131099737;
			
			// aapt resource value: 0x7f06005a
			public const int hockeyapp_permission_update_message = 2131099738;
			
			// aapt resource value: 0x7f06005b
			public const int hockeyapp_permission_update_title = 2131099739;
			
			// aapt resource value: 0x7f06005c
			public const int hockeyapp_update_button = 2131099740;
			
			// aapt resource value: 0x7f06005d
			public const int hockeyapp_update_dialog_message = 2131099741;
			
			// aapt resource value: 0x7f06005e
			public const int hockeyapp_update_dialog_negative_button = 2131099742;
			
			// aapt resource value: 0x7f06005f
			public const int hockeyapp_update_dialog_positive_button = 2131099743;
			
			// aapt resource value: 0x7f060060
			public const int hockeyapp_update_dialog_title = 2131099744;
			
			// aapt resource value: 0x7f060061
			public const int hockeyapp_update_mandatory_toast = 2131099745;
			
			// aapt resource value: 0x7f060062
			public const int hockeyapp_update_version_details_label = 2131099746;
			
			// aapt resource value: 0x7f060011
			public const int library_name = 2131099665;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f09000b
			public const int ActivityDate = 2131296267;
			
			// aapt resource value: 0x7f09000a
			public const int ActivityTitle = 2131296266;
			
			// aapt resource value: 0x7f090003
			public const int AppLaunch = 2131296259;
			
			// aapt resource value: 0x7f090019
			public const int AutoCompleteTextViewDraberenRedTheme = 2131296281;
			
			// aapt resource value: 0x7f09001a
			public const int ButtonDraberenRedTheme = 2131296282;
			
			// aapt resource value: 0x7f090008
			public const int CustomFontTextViewStyle = 2131296264;
			
			// aapt resource value: 0x7f090016
			public const int DetailDisclosure = 2131296278;
			
			// aapt resource value: 0x7f090000
			public const int HockeyApp_ButtonStyle = 2131296256;
			
			// aapt resource value: 0x7f090001
			public const int HockeyApp_EditTextStyle = 2131296257;
			
			// aapt resource value: 0x7f090002
			public const int HockeyApp_SingleLineInputStyle = 2131296258;
			
			// aapt resource value: 0x7f09001b
			public const int ImageButtonDraberenRedTheme = 2131296283;
			
			// aapt resource value: 0x7f090017
			public const int IsSaved = 2131296279;
			
			// aapt resource value: 0x7f090006
			public const int DraberenDialog = 2131296262;
			
			// aapt resource value: 0x7f090007
			public const int DraberenDialogNoTitle = 2131296263;
			
			// aapt resource value: 0x7f090021
			public const int DraberenRedTheme = 2131296289;
			
			// aapt resource value: 0x7f090005
			public const int DraberenSkiList = 2131296261;
			
			// aapt resource value: 0x7f090004
			public const int DraberenTheme = 2131296260;
			
			// aapt resource value: 0x7f09001e
			public const int RatingBarBigDraberenRedTheme = 2131296286;
			
			// aapt resource value: 0x7f09001d
			public const int RatingBarDraberenRedTheme = 2131296285;
			
			// aapt resource value: 0x7f09001f
			public const int RatingBarSmallDraberenRedTheme = 2131296287;
			
			// aapt resource value: 0x7f090010
			public const int SelectorTextButton = 2131296272;
			
			// aapt resource value: 0x7f090018
			public const int SkiListRowImage = 2131296280;
			
			// aapt resource value: 0x7f09001c
			public const int SpinnerDraberenRedTheme = 2131296284;
			
			// aapt resource value: 0x7f090020
			public const int ToggleDraberenRedTheme = 2131296288;
			
			// aapt resource value: 0x7f090011
			public const int Toolbar = 2131296273;
			
			// aapt resource value: 0x7f090012
			public const int ToolbarButton = 2131296274;
			
			// aapt resource value: 0x7f090014
			public const int ToolbarButtonLeft = 2131296276;
			
			// aapt resource value: 0x7f090013
			public const int ToolbarButtonRight = 2131296275;
			
			// aapt resource value: 0x7f090015
			public const int ToolbarSpace = 2131296277;
			
			// aapt resource value: 0x7f09000f
			public const int TrackingControlButton = 2131296271;
			
			// aapt resource value: 0x7f090009
			public const int TrackingInfo = 2131296265;
			
			// aapt resource value: 0x7f09000c
			public const int TrackingInfoNumber = 2131296268;
			
			// aapt resource value: 0x7f09000d
			public const int TrackingInfoNumberHuge = 2131296269;
			
			// aapt resource value: 0x7f09000e
			public const int WeightAdjustArea = 2131296270;
			
			// aapt resource value: 0x7f090022
			public const int _DraberenRedTheme = 2131296290;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Styleable {
			
			// aapt resource value: { 0x7f010024 }
			public static int[] CustomFontTextView = new int[] {
					2130772004};
			// aapt resource value: 0
			public const int CustomFontTextView_typeface = 0;
			
			// aapt resource value: { 0x7f010025 }
			public static int[] CustomTheme = new int[] {
					2130772005};
			// aapt resource value: 0
			public const int CustomTheme_customFontStyle = 0;
			
			// aapt resource value: { 0x7f010017, 0x7f010018, 0x7f010019 }
			public static int[] LoadingImageView = new int[] {
					2130771991,
					2130771992,
					2130771993};
			// aapt resource value: 2
			public const int LoadingImageView_circleCrop = 2;
			// aapt resource value: 1
			public const int LoadingImageView_imageAspectRatio = 1;
			// aapt resource value: 0
			public const int LoadingImageView_imageAspectRatioAdjust = 0;
			
			// aapt resource value: { 0x7f010000, 0x7f010001, 0x7f010002, 0x7f010003, 0x7f010004, 0x7f010005, 0x7f010006, 0x7f010007, 0x7f010008, 0x7f010009, 0x7f01000a, 0x7f01000b, 0x7f01000c, 0x7f01000d, 0x7f01000e, 0x7f01000f, 0x7f010010, 0x7f010011, 0x7f010012, 0x7f010013, 0x7f010014, 0x7f010015, 0x7f010016 }
			public static int[] MapAttrs = new int[] {
					2130771968,
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979,
					2130771980,
					2130771981,
					2130771982,
					2130771983,
					2130771984,
					2130771985,
					2130771986,
					2130771987,
					2130771988,
					2130771989,
					2130771990};
			// aapt resource value: 16
			public const int MapAttrs_ambientEnabled = 16;
			// aapt resource value: 1
			public const int MapAttrs_cameraBearing = 1;
			// aapt resource value: 18
			public const int MapAttrs_cameraMaxZoomPreference = 18;
			// aapt resource value: 17
			public const int MapAttrs_cameraMinZoomPreference = 17;
			// aapt resource value: 2
			public const int MapAttrs_cameraTargetLat = 2;
			// aapt resource value: 3
			public const int MapAttrs_cameraTargetLng = 3;
			// aapt resource value: 4
			public const int MapAttrs_cameraTilt = 4;
			// aapt resource value: 5
			public const int MapAttrs_cameraZoom = 5;
			// aapt resource value: 21
			public const int MapAttrs_latLngBoundsNorthEastLatitude = 21;
			// aapt resource value: 22
			public const int MapAttrs_latLngBoundsNorthEastLongitude = 22;
			// aapt resource value: 19
			public const int MapAttrs_latLngBoundsSouthWestLatitude = 19;
			// aapt resource value: 20
			public const int MapAttrs_latLngBoundsSouthWestLongitude = 20;
			// aapt resource value: 6
			public const int MapAttrs_liteMode = 6;
			// aapt resource value: 0
			public const int MapAttrs_mapType = 0;
			// aapt resource value: 7
			public const int MapAttrs_uiCompass = 7;
			// aapt resource value: 15
			public const int MapAttrs_uiMapToolbar = 15;
			// aapt resource value: 8
			public const int MapAttrs_uiRotateGestures = 8;
			// aapt resource value: 9
			public const int MapAttrs_uiScrollGestures = 9;
			// aapt resource value: 10
			public const int MapAttrs_uiTiltGestures = 10;
			// aapt resource value: 11
			public const int MapAttrs_uiZoomControls = 11;
			// aapt resource value: 12
			public const int MapAttrs_uiZoomGestures = 12;
			// aapt resource value: 13
			public const int MapAttrs_useViewLifecycle = 13;
			// aapt resource value: 14
			public const int MapAttrs_zOrderOnTop = 14;
			
			// aapt resource value: { 0x7f01001d, 0x7f01001e }
			public static int[] MvxBinding = new int[] {
					2130771997,
					2130771998};
			// aapt resource value: 0
			public const int MvxBinding_MvxBind = 0;
			// aapt resource value: 1
			public const int MvxBinding_MvxLang = 1;
			
			// aapt resource value: { 0x7f01001f }
			public static int[] MvxControl = new int[] {
					2130771999};
			// aapt resource value: 0
			public const int MvxControl_MvxTemplate = 0;
			
			// aapt resource value: { 0x7f010022 }
			public static int[] MvxExpandableListView = new int[] {
					2130772002};
			// aapt resource value: 0
			public const int MvxExpandableListView_MvxGroupItemTemplate = 0;
			
			// aapt resource value: { 0x7f010023 }
			public static int[] MvxImageView = new int[] {
					2130772003};
			// aapt resource value: 0
			public const int MvxImageView_MvxSource = 0;
			
			// aapt resource value: { 0x7f010020, 0x7f010021 }
			public static int[] MvxListView = new int[] {
					2130772000,
					2130772001};
			// aapt resource value: 1
			public const int MvxListView_MvxDropDownItemTemplate = 1;
			// aapt resource value: 0
			public const int MvxListView_MvxItemTemplate = 0;
			
			// aapt resource value: { 0x7f01001a, 0x7f01001b, 0x7f01001c }
			public static int[] SignInButton = new int[] {
					2130771994,
					2130771995,
					2130771996};
			// aapt resource value: 0
			public const int SignInButton_buttonSize = 0;
			// aapt resource value: 1
			public const int SignInButton_colorScheme = 1;
			// aapt resource value: 2
			public const int SignInButton_scopeUris = 2;
			
			// aapt resource value: { 0x7f010026 }
			public static int[] ToolbarFragment = new int[] {
					2130772006};
			// aapt resource value: 0
			public const int ToolbarFragment_selectedButtonId = 0;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
