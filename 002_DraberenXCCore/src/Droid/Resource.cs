/*
 * Holds the integer ids of the MvvmCross binding attributes, two view tags and the library name
 * string. Warning 1591 is turned off because these public members have no XML docs.
 */
#pragma warning disable 1591
// The resource class of the Core's Android library, as the Android build generates it: the app's
// Resource.UpdateIdValues() overwrites every field with the app's own value.

namespace Draberen.XC.Core.Droid
{
	public partial class Resource
	{
		public partial class Attribute
		{
			public static int MvxBind = 2130771997;
			public static int MvxDropDownItemTemplate = 2130772001;
			public static int MvxGroupItemTemplate = 2130772002;
			public static int MvxItemTemplate = 2130772000;
			public static int MvxLang = 2130771998;
			public static int MvxSource = 2130772003;
			public static int MvxTemplate = 2130771999;
		}

		public partial class Id
		{
			public static int MvvmCrossTagId = 2131230720;
			public static int MvxBindingTagUnique = 2131230721;
		}

		public partial class String
		{
			public static int library_name = 2131099665;
		}

		public partial class Styleable
		{
			/// <summary>
			/// Each Styleable array lists attribute ids, and the Name_Attr fields are indexes into
			/// that array. MvxBinding holds MvxBind then MvxLang, so MvxBinding_MvxBind is 0 and
			/// MvxBinding_MvxLang is 1.
			/// </summary>
			public static int[] MvxBinding = new int[] { 2130771997, 2130771998 };
			public static int MvxBinding_MvxBind = 0;
			public static int MvxBinding_MvxLang = 1;
			public static int[] MvxControl = new int[] { 2130771999 };
			public static int MvxControl_MvxTemplate = 0;
			public static int[] MvxExpandableListView = new int[] { 2130772002 };
			public static int MvxExpandableListView_MvxGroupItemTemplate = 0;
			public static int[] MvxImageView = new int[] { 2130772003 };
			public static int MvxImageView_MvxSource = 0;
			public static int[] MvxListView = new int[] { 2130772000, 2130772001 };
			/// <summary>
			/// Indexes follow the array order, not the name order. MvxItemTemplate comes first, so
			/// the drop-down template is at index 1.
			/// </summary>
			public static int MvxListView_MvxDropDownItemTemplate = 1;
			public static int MvxListView_MvxItemTemplate = 0;
		}
	}
}
#pragma warning restore 1591
