// Stand-in for HockeyApp's generated resource class, which the app's Resource.UpdateIdValues() fills.
namespace HockeyApp
{
    public partial class Resource
    {
        public partial class Color
        {
            /// <summary>
            /// Every field in these classes is declared without an initializer, so it holds 0 until
            /// it is assigned, whereas the library's generated fields start with their own resource
            /// ids.
            /// </summary>
            public static int hockeyapp_background_header, hockeyapp_background_light, hockeyapp_background_white, hockeyapp_button_background,
                hockeyapp_button_background_pressed, hockeyapp_button_background_selected, hockeyapp_text_black, hockeyapp_text_light,
                hockeyapp_text_normal, hockeyapp_text_white;
        }

        public partial class Drawable
        {
            public static int hockeyapp_btn_background;
        }

        public partial class Id
        {
            public static int button_add_response, button_attachment, button_login, button_refresh, button_send, button_update, input_email,
                input_message, input_name, input_password, input_subject, label_author, label_date, label_last_updated, label_message, label_text,
                label_title, label_version, list_attachments, list_feedback_messages, text_headline, view_header, web_update_details,
                wrapper_attachments, wrapper_feedback, wrapper_feedback_scroll, wrapper_messages, wrapper_messages_buttons;
        }

        public partial class Layout
        {
            public static int hockeyapp_activity_expiry_info, hockeyapp_activity_feedback, hockeyapp_activity_login, hockeyapp_activity_update,
                hockeyapp_fragment_update, hockeyapp_view_feedback_message;
        }

        public partial class String
        {
            public static int hockeyapp_crash_dialog_app_name_fallback, hockeyapp_crash_dialog_message, hockeyapp_crash_dialog_negative_button,
                hockeyapp_crash_dialog_neutral_button, hockeyapp_crash_dialog_positive_button, hockeyapp_crash_dialog_title,
                hockeyapp_dialog_error_message, hockeyapp_dialog_error_title, hockeyapp_dialog_negative_button, hockeyapp_dialog_positive_button,
                hockeyapp_download_failed_dialog_message, hockeyapp_download_failed_dialog_negative_button,
                hockeyapp_download_failed_dialog_positive_button, hockeyapp_download_failed_dialog_title, hockeyapp_error_no_network_message,
                hockeyapp_expiry_info_text, hockeyapp_expiry_info_title, hockeyapp_feedback_attach_file, hockeyapp_feedback_attach_picture,
                hockeyapp_feedback_attachment_added, hockeyapp_feedback_attachment_button_text, hockeyapp_feedback_attachment_error,
                hockeyapp_feedback_attachment_loading, hockeyapp_feedback_attachment_remove_description, hockeyapp_feedback_attachment_removed,
                hockeyapp_feedback_email_hint, hockeyapp_feedback_email_hint_required, hockeyapp_feedback_failed_text,
                hockeyapp_feedback_failed_title, hockeyapp_feedback_fetching_feedback_text, hockeyapp_feedback_generic_error,
                hockeyapp_feedback_last_updated_text, hockeyapp_feedback_max_attachments_allowed, hockeyapp_feedback_message_hint,
                hockeyapp_feedback_message_hint_required, hockeyapp_feedback_name_hint, hockeyapp_feedback_name_hint_required,
                hockeyapp_feedback_refresh_button_text, hockeyapp_feedback_response_button_text, hockeyapp_feedback_select_file,
                hockeyapp_feedback_select_picture, hockeyapp_feedback_send_button_text, hockeyapp_feedback_send_generic_error,
                hockeyapp_feedback_send_network_error, hockeyapp_feedback_sending_feedback_text, hockeyapp_feedback_sent_toast,
                hockeyapp_feedback_subject_hint, hockeyapp_feedback_subject_hint_required, hockeyapp_feedback_title,
                hockeyapp_feedback_validate_email_empty, hockeyapp_feedback_validate_email_error, hockeyapp_feedback_validate_name_error,
                hockeyapp_feedback_validate_subject_error, hockeyapp_feedback_validate_text_error, hockeyapp_login_email_hint,
                hockeyapp_login_email_hint_required, hockeyapp_login_headline_text, hockeyapp_login_headline_text_email_only,
                hockeyapp_login_login_button_text, hockeyapp_login_missing_credentials_toast, hockeyapp_login_password_hint,
                hockeyapp_login_password_hint_required, hockeyapp_paint_dialog_message, hockeyapp_paint_dialog_negative_button,
                hockeyapp_paint_dialog_neutral_button, hockeyapp_paint_dialog_positive_button, hockeyapp_paint_indicator_toast,
                hockeyapp_paint_menu_clear, hockeyapp_paint_menu_save, hockeyapp_paint_menu_undo, hockeyapp_permission_dialog_negative_button,
                hockeyapp_permission_dialog_positive_button, hockeyapp_permission_update_message, hockeyapp_permission_update_title,
                hockeyapp_update_button, hockeyapp_update_dialog_message, hockeyapp_update_dialog_negative_button,
                hockeyapp_update_dialog_positive_button, hockeyapp_update_dialog_title, hockeyapp_update_mandatory_toast,
                hockeyapp_update_version_details_label, library_name;
        }

        public partial class Style
        {
            public static int HockeyApp_ButtonStyle, HockeyApp_EditTextStyle, HockeyApp_SingleLineInputStyle;
        }
    }
}
