/*
 * Holds names and numbers that mirror the project's Unity settings: input axis names, layer
 * indices with matching bit masks, scene build indices, the default sorting layer and tag names.
 * Every member is a const, so the compiler copies its value into each call site. An axis, layer or
 * tag renamed in the editor keeps its old value in callers until this file is edited and they are
 * recompiled. The string groups go to lookups by name, and the int groups go where Unity expects
 * an index or a mask.
 */
namespace UnityConstants {
	/// <summary>
	/// Axis names for the legacy Input class, as in Input.GetAxis(Axes.Horizontal). Each string
	/// must equal an axis name in the project's Input Manager exactly, including spaces and case. A
	/// name Unity cannot find there fails at the call, not at compile time.
	/// </summary>
	public static class Axes {

		/// <summary>
		/// Horizontal and Vertical are also the default axis names of Unity's StandaloneInputModule
		/// for UI navigation, so renaming them in the Input Manager affects menus as well as
		/// gameplay.
		/// </summary>
		public const string Horizontal = "Horizontal";

		public const string Vertical = "Vertical";

		public const string Fire1 = "Fire1";

		public const string Fire2 = "Fire2";

		public const string Fire3 = "Fire3";

		public const string Jump = "Jump";

		/// <summary>
		/// Where the axis name contains a space, the identifier uses an underscore instead, because
		/// C# identifiers cannot hold spaces. The string keeps the space, so Mouse_X reads the axis
		/// named "Mouse X", and Mouse_ScrollWheel works the same way.
		/// </summary>
		public const string Mouse_X = "Mouse X";

		public const string Mouse_Y = "Mouse Y";

		public const string Mouse_ScrollWheel = "Mouse ScrollWheel";

		/// <summary>
		/// Submit and Cancel are the StandaloneInputModule's default button names for confirm and
		/// back, so they tie UI input to these Input Manager entries.
		/// </summary>
		public const string Submit = "Submit";

		public const string Cancel = "Cancel";

		/// <summary>
		/// From here the names follow the pattern Joy{n}Axis{m}, with n from 1 to 11 and m from 1
		/// to 29. For example, n = 3 and m = 7 gives Joy3Axis7. Each string equals its identifier.
		/// Axis numbers start at 1, while the button numbers further down start at 0.
		/// </summary>
		public const string Joy1Axis1 = "Joy1Axis1";

		public const string Joy1Axis2 = "Joy1Axis2";

		public const string Joy1Axis3 = "Joy1Axis3";

		public const string Joy1Axis4 = "Joy1Axis4";

		public const string Joy1Axis5 = "Joy1Axis5";

		public const string Joy1Axis6 = "Joy1Axis6";

		public const string Joy1Axis7 = "Joy1Axis7";

		public const string Joy1Axis8 = "Joy1Axis8";

		public const string Joy1Axis9 = "Joy1Axis9";

		public const string Joy1Axis10 = "Joy1Axis10";

		public const string Joy1Axis11 = "Joy1Axis11";

		public const string Joy1Axis12 = "Joy1Axis12";

		public const string Joy1Axis13 = "Joy1Axis13";

		public const string Joy1Axis14 = "Joy1Axis14";

		public const string Joy1Axis15 = "Joy1Axis15";

		public const string Joy1Axis16 = "Joy1Axis16";

		public const string Joy1Axis17 = "Joy1Axis17";

		public const string Joy1Axis18 = "Joy1Axis18";

		public const string Joy1Axis19 = "Joy1Axis19";

		public const string Joy1Axis20 = "Joy1Axis20";

		public const string Joy1Axis21 = "Joy1Axis21";

		public const string Joy1Axis22 = "Joy1Axis22";

		public const string Joy1Axis23 = "Joy1Axis23";

		public const string Joy1Axis24 = "Joy1Axis24";

		public const string Joy1Axis25 = "Joy1Axis25";

		public const string Joy1Axis26 = "Joy1Axis26";

		public const string Joy1Axis27 = "Joy1Axis27";

		public const string Joy1Axis28 = "Joy1Axis28";

		/// <summary>
		/// Axis 29 is the last for each joystick. Joysticks 1 to 11 each have all 29 axis names
		/// with no gaps, which makes 319 in total.
		/// </summary>
		public const string Joy1Axis29 = "Joy1Axis29";

		/// <summary>
		/// Joystick 2 repeats joystick 1's layout. Building a name at run time, such as "Joy" + 2 +
		/// "Axis" + 5, gives the same string as Joy2Axis5 and reaches the same Input Manager entry.
		/// </summary>
		public const string Joy2Axis1 = "Joy2Axis1";

		public const string Joy2Axis2 = "Joy2Axis2";

		public const string Joy2Axis3 = "Joy2Axis3";

		public const string Joy2Axis4 = "Joy2Axis4";

		public const string Joy2Axis5 = "Joy2Axis5";

		public const string Joy2Axis6 = "Joy2Axis6";

		public const string Joy2Axis7 = "Joy2Axis7";

		public const string Joy2Axis8 = "Joy2Axis8";

		public const string Joy2Axis9 = "Joy2Axis9";

		public const string Joy2Axis10 = "Joy2Axis10";

		public const string Joy2Axis11 = "Joy2Axis11";

		public const string Joy2Axis12 = "Joy2Axis12";

		public const string Joy2Axis13 = "Joy2Axis13";

		public const string Joy2Axis14 = "Joy2Axis14";

		public const string Joy2Axis15 = "Joy2Axis15";

		public const string Joy2Axis16 = "Joy2Axis16";

		public const string Joy2Axis17 = "Joy2Axis17";

		public const string Joy2Axis18 = "Joy2Axis18";

		public const string Joy2Axis19 = "Joy2Axis19";

		public const string Joy2Axis20 = "Joy2Axis20";

		public const string Joy2Axis21 = "Joy2Axis21";

		public const string Joy2Axis22 = "Joy2Axis22";

		public const string Joy2Axis23 = "Joy2Axis23";

		public const string Joy2Axis24 = "Joy2Axis24";

		public const string Joy2Axis25 = "Joy2Axis25";

		public const string Joy2Axis26 = "Joy2Axis26";

		public const string Joy2Axis27 = "Joy2Axis27";

		public const string Joy2Axis28 = "Joy2Axis28";

		public const string Joy2Axis29 = "Joy2Axis29";

		public const string Joy3Axis1 = "Joy3Axis1";

		public const string Joy3Axis2 = "Joy3Axis2";

		public const string Joy3Axis3 = "Joy3Axis3";

		public const string Joy3Axis4 = "Joy3Axis4";

		public const string Joy3Axis5 = "Joy3Axis5";

		public const string Joy3Axis6 = "Joy3Axis6";

		public const string Joy3Axis7 = "Joy3Axis7";

		public const string Joy3Axis8 = "Joy3Axis8";

		public const string Joy3Axis9 = "Joy3Axis9";

		public const string Joy3Axis10 = "Joy3Axis10";

		public const string Joy3Axis11 = "Joy3Axis11";

		public const string Joy3Axis12 = "Joy3Axis12";

		public const string Joy3Axis13 = "Joy3Axis13";

		public const string Joy3Axis14 = "Joy3Axis14";

		public const string Joy3Axis15 = "Joy3Axis15";

		public const string Joy3Axis16 = "Joy3Axis16";

		public const string Joy3Axis17 = "Joy3Axis17";

		public const string Joy3Axis18 = "Joy3Axis18";

		public const string Joy3Axis19 = "Joy3Axis19";

		public const string Joy3Axis20 = "Joy3Axis20";

		public const string Joy3Axis21 = "Joy3Axis21";

		public const string Joy3Axis22 = "Joy3Axis22";

		public const string Joy3Axis23 = "Joy3Axis23";

		public const string Joy3Axis24 = "Joy3Axis24";

		public const string Joy3Axis25 = "Joy3Axis25";

		public const string Joy3Axis26 = "Joy3Axis26";

		public const string Joy3Axis27 = "Joy3Axis27";

		public const string Joy3Axis28 = "Joy3Axis28";

		public const string Joy3Axis29 = "Joy3Axis29";

		public const string Joy4Axis1 = "Joy4Axis1";

		public const string Joy4Axis2 = "Joy4Axis2";

		public const string Joy4Axis3 = "Joy4Axis3";

		public const string Joy4Axis4 = "Joy4Axis4";

		public const string Joy4Axis5 = "Joy4Axis5";

		public const string Joy4Axis6 = "Joy4Axis6";

		public const string Joy4Axis7 = "Joy4Axis7";

		public const string Joy4Axis8 = "Joy4Axis8";

		public const string Joy4Axis9 = "Joy4Axis9";

		public const string Joy4Axis10 = "Joy4Axis10";

		public const string Joy4Axis11 = "Joy4Axis11";

		public const string Joy4Axis12 = "Joy4Axis12";

		public const string Joy4Axis13 = "Joy4Axis13";

		public const string Joy4Axis14 = "Joy4Axis14";

		public const string Joy4Axis15 = "Joy4Axis15";

		public const string Joy4Axis16 = "Joy4Axis16";

		public const string Joy4Axis17 = "Joy4Axis17";

		public const string Joy4Axis18 = "Joy4Axis18";

		public const string Joy4Axis19 = "Joy4Axis19";

		public const string Joy4Axis20 = "Joy4Axis20";

		public const string Joy4Axis21 = "Joy4Axis21";

		public const string Joy4Axis22 = "Joy4Axis22";

		public const string Joy4Axis23 = "Joy4Axis23";

		public const string Joy4Axis24 = "Joy4Axis24";

		public const string Joy4Axis25 = "Joy4Axis25";

		public const string Joy4Axis26 = "Joy4Axis26";

		public const string Joy4Axis27 = "Joy4Axis27";

		public const string Joy4Axis28 = "Joy4Axis28";

		public const string Joy4Axis29 = "Joy4Axis29";

		public const string Joy5Axis1 = "Joy5Axis1";

		public const string Joy5Axis2 = "Joy5Axis2";

		public const string Joy5Axis3 = "Joy5Axis3";

		public const string Joy5Axis4 = "Joy5Axis4";

		public const string Joy5Axis5 = "Joy5Axis5";

		public const string Joy5Axis6 = "Joy5Axis6";

		public const string Joy5Axis7 = "Joy5Axis7";

		public const string Joy5Axis8 = "Joy5Axis8";

		public const string Joy5Axis9 = "Joy5Axis9";

		public const string Joy5Axis10 = "Joy5Axis10";

		public const string Joy5Axis11 = "Joy5Axis11";

		public const string Joy5Axis12 = "Joy5Axis12";

		public const string Joy5Axis13 = "Joy5Axis13";

		public const string Joy5Axis14 = "Joy5Axis14";

		public const string Joy5Axis15 = "Joy5Axis15";

		public const string Joy5Axis16 = "Joy5Axis16";

		public const string Joy5Axis17 = "Joy5Axis17";

		public const string Joy5Axis18 = "Joy5Axis18";

		public const string Joy5Axis19 = "Joy5Axis19";

		public const string Joy5Axis20 = "Joy5Axis20";

		public const string Joy5Axis21 = "Joy5Axis21";

		public const string Joy5Axis22 = "Joy5Axis22";

		public const string Joy5Axis23 = "Joy5Axis23";

		public const string Joy5Axis24 = "Joy5Axis24";

		public const string Joy5Axis25 = "Joy5Axis25";

		public const string Joy5Axis26 = "Joy5Axis26";

		public const string Joy5Axis27 = "Joy5Axis27";

		public const string Joy5Axis28 = "Joy5Axis28";

		public const string Joy5Axis29 = "Joy5Axis29";

		public const string Joy6Axis1 = "Joy6Axis1";

		public const string Joy6Axis2 = "Joy6Axis2";

		public const string Joy6Axis3 = "Joy6Axis3";

		public const string Joy6Axis4 = "Joy6Axis4";

		public const string Joy6Axis5 = "Joy6Axis5";

		public const string Joy6Axis6 = "Joy6Axis6";

		public const string Joy6Axis7 = "Joy6Axis7";

		public const string Joy6Axis8 = "Joy6Axis8";

		public const string Joy6Axis9 = "Joy6Axis9";

		public const string Joy6Axis10 = "Joy6Axis10";

		public const string Joy6Axis11 = "Joy6Axis11";

		public const string Joy6Axis12 = "Joy6Axis12";

		public const string Joy6Axis13 = "Joy6Axis13";

		public const string Joy6Axis14 = "Joy6Axis14";

		public const string Joy6Axis15 = "Joy6Axis15";

		public const string Joy6Axis16 = "Joy6Axis16";

		public const string Joy6Axis17 = "Joy6Axis17";

		public const string Joy6Axis18 = "Joy6Axis18";

		public const string Joy6Axis19 = "Joy6Axis19";

		public const string Joy6Axis20 = "Joy6Axis20";

		public const string Joy6Axis21 = "Joy6Axis21";

		public const string Joy6Axis22 = "Joy6Axis22";

		public const string Joy6Axis23 = "Joy6Axis23";

		public const string Joy6Axis24 = "Joy6Axis24";

		public const string Joy6Axis25 = "Joy6Axis25";

		public const string Joy6Axis26 = "Joy6Axis26";

		public const string Joy6Axis27 = "Joy6Axis27";

		public const string Joy6Axis28 = "Joy6Axis28";

		public const string Joy6Axis29 = "Joy6Axis29";

		public const string Joy7Axis1 = "Joy7Axis1";

		public const string Joy7Axis2 = "Joy7Axis2";

		public const string Joy7Axis3 = "Joy7Axis3";

		public const string Joy7Axis4 = "Joy7Axis4";

		public const string Joy7Axis5 = "Joy7Axis5";

		public const string Joy7Axis6 = "Joy7Axis6";

		public const string Joy7Axis7 = "Joy7Axis7";

		public const string Joy7Axis8 = "Joy7Axis8";

		public const string Joy7Axis9 = "Joy7Axis9";

		public const string Joy7Axis10 = "Joy7Axis10";

		public const string Joy7Axis11 = "Joy7Axis11";

		public const string Joy7Axis12 = "Joy7Axis12";

		public const string Joy7Axis13 = "Joy7Axis13";

		public const string Joy7Axis14 = "Joy7Axis14";

		public const string Joy7Axis15 = "Joy7Axis15";

		public const string Joy7Axis16 = "Joy7Axis16";

		public const string Joy7Axis17 = "Joy7Axis17";

		public const string Joy7Axis18 = "Joy7Axis18";

		public const string Joy7Axis19 = "Joy7Axis19";

		public const string Joy7Axis20 = "Joy7Axis20";

		public const string Joy7Axis21 = "Joy7Axis21";

		public const string Joy7Axis22 = "Joy7Axis22";

		public const string Joy7Axis23 = "Joy7Axis23";

		public const string Joy7Axis24 = "Joy7Axis24";

		public const string Joy7Axis25 = "Joy7Axis25";

		public const string Joy7Axis26 = "Joy7Axis26";

		public const string Joy7Axis27 = "Joy7Axis27";

		public const string Joy7Axis28 = "Joy7Axis28";

		public const string Joy7Axis29 = "Joy7Axis29";

		public const string Joy8Axis1 = "Joy8Axis1";

		public const string Joy8Axis2 = "Joy8Axis2";

		public const string Joy8Axis3 = "Joy8Axis3";

		public const string Joy8Axis4 = "Joy8Axis4";

		public const string Joy8Axis5 = "Joy8Axis5";

		public const string Joy8Axis6 = "Joy8Axis6";

		public const string Joy8Axis7 = "Joy8Axis7";

		public const string Joy8Axis8 = "Joy8Axis8";

		public const string Joy8Axis9 = "Joy8Axis9";

		public const string Joy8Axis10 = "Joy8Axis10";

		public const string Joy8Axis11 = "Joy8Axis11";

		public const string Joy8Axis12 = "Joy8Axis12";

		public const string Joy8Axis13 = "Joy8Axis13";

		public const string Joy8Axis14 = "Joy8Axis14";

		public const string Joy8Axis15 = "Joy8Axis15";

		public const string Joy8Axis16 = "Joy8Axis16";

		public const string Joy8Axis17 = "Joy8Axis17";

		public const string Joy8Axis18 = "Joy8Axis18";

		public const string Joy8Axis19 = "Joy8Axis19";

		public const string Joy8Axis20 = "Joy8Axis20";

		public const string Joy8Axis21 = "Joy8Axis21";

		public const string Joy8Axis22 = "Joy8Axis22";

		public const string Joy8Axis23 = "Joy8Axis23";

		public const string Joy8Axis24 = "Joy8Axis24";

		public const string Joy8Axis25 = "Joy8Axis25";

		public const string Joy8Axis26 = "Joy8Axis26";

		public const string Joy8Axis27 = "Joy8Axis27";

		public const string Joy8Axis28 = "Joy8Axis28";

		public const string Joy8Axis29 = "Joy8Axis29";

		public const string Joy9Axis1 = "Joy9Axis1";

		public const string Joy9Axis2 = "Joy9Axis2";

		public const string Joy9Axis3 = "Joy9Axis3";

		public const string Joy9Axis4 = "Joy9Axis4";

		public const string Joy9Axis5 = "Joy9Axis5";

		public const string Joy9Axis6 = "Joy9Axis6";

		public const string Joy9Axis7 = "Joy9Axis7";

		public const string Joy9Axis8 = "Joy9Axis8";

		public const string Joy9Axis9 = "Joy9Axis9";

		public const string Joy9Axis10 = "Joy9Axis10";

		public const string Joy9Axis11 = "Joy9Axis11";

		public const string Joy9Axis12 = "Joy9Axis12";

		public const string Joy9Axis13 = "Joy9Axis13";

		public const string Joy9Axis14 = "Joy9Axis14";

		public const string Joy9Axis15 = "Joy9Axis15";

		public const string Joy9Axis16 = "Joy9Axis16";

		public const string Joy9Axis17 = "Joy9Axis17";

		public const string Joy9Axis18 = "Joy9Axis18";

		public const string Joy9Axis19 = "Joy9Axis19";

		public const string Joy9Axis20 = "Joy9Axis20";

		public const string Joy9Axis21 = "Joy9Axis21";

		public const string Joy9Axis22 = "Joy9Axis22";

		public const string Joy9Axis23 = "Joy9Axis23";

		public const string Joy9Axis24 = "Joy9Axis24";

		public const string Joy9Axis25 = "Joy9Axis25";

		public const string Joy9Axis26 = "Joy9Axis26";

		public const string Joy9Axis27 = "Joy9Axis27";

		public const string Joy9Axis28 = "Joy9Axis28";

		public const string Joy9Axis29 = "Joy9Axis29";

		/// <summary>
		/// Button names exist only for joysticks 9, 10 and 11, numbered 0 to 19 and placed right
		/// after that joystick's 29 axes. Joysticks 1 to 8 have no button constants in this class.
		/// </summary>
		public const string Joy9Button0 = "Joy9Button0";

		public const string Joy9Button1 = "Joy9Button1";

		public const string Joy9Button2 = "Joy9Button2";

		public const string Joy9Button3 = "Joy9Button3";

		public const string Joy9Button4 = "Joy9Button4";

		public const string Joy9Button5 = "Joy9Button5";

		public const string Joy9Button6 = "Joy9Button6";

		public const string Joy9Button7 = "Joy9Button7";

		public const string Joy9Button8 = "Joy9Button8";

		public const string Joy9Button9 = "Joy9Button9";

		public const string Joy9Button10 = "Joy9Button10";

		public const string Joy9Button11 = "Joy9Button11";

		public const string Joy9Button12 = "Joy9Button12";

		public const string Joy9Button13 = "Joy9Button13";

		public const string Joy9Button14 = "Joy9Button14";

		public const string Joy9Button15 = "Joy9Button15";

		public const string Joy9Button16 = "Joy9Button16";

		public const string Joy9Button17 = "Joy9Button17";

		public const string Joy9Button18 = "Joy9Button18";

		public const string Joy9Button19 = "Joy9Button19";

		/// <summary>
		/// Joystick 10, like joystick 11 below, uses joystick 9's layout of 29 axes and then 20
		/// buttons, so there are 60 button names in all.
		/// </summary>
		public const string Joy10Axis1 = "Joy10Axis1";

		public const string Joy10Axis2 = "Joy10Axis2";

		public const string Joy10Axis3 = "Joy10Axis3";

		public const string Joy10Axis4 = "Joy10Axis4";

		public const string Joy10Axis5 = "Joy10Axis5";

		public const string Joy10Axis6 = "Joy10Axis6";

		public const string Joy10Axis7 = "Joy10Axis7";

		public const string Joy10Axis8 = "Joy10Axis8";

		public const string Joy10Axis9 = "Joy10Axis9";

		public const string Joy10Axis10 = "Joy10Axis10";

		public const string Joy10Axis11 = "Joy10Axis11";

		public const string Joy10Axis12 = "Joy10Axis12";

		public const string Joy10Axis13 = "Joy10Axis13";

		public const string Joy10Axis14 = "Joy10Axis14";

		public const string Joy10Axis15 = "Joy10Axis15";

		public const string Joy10Axis16 = "Joy10Axis16";

		public const string Joy10Axis17 = "Joy10Axis17";

		public const string Joy10Axis18 = "Joy10Axis18";

		public const string Joy10Axis19 = "Joy10Axis19";

		public const string Joy10Axis20 = "Joy10Axis20";

		public const string Joy10Axis21 = "Joy10Axis21";

		public const string Joy10Axis22 = "Joy10Axis22";

		public const string Joy10Axis23 = "Joy10Axis23";

		public const string Joy10Axis24 = "Joy10Axis24";

		public const string Joy10Axis25 = "Joy10Axis25";

		public const string Joy10Axis26 = "Joy10Axis26";

		public const string Joy10Axis27 = "Joy10Axis27";

		public const string Joy10Axis28 = "Joy10Axis28";

		public const string Joy10Axis29 = "Joy10Axis29";

		public const string Joy10Button0 = "Joy10Button0";

		public const string Joy10Button1 = "Joy10Button1";

		public const string Joy10Button2 = "Joy10Button2";

		public const string Joy10Button3 = "Joy10Button3";

		public const string Joy10Button4 = "Joy10Button4";

		public const string Joy10Button5 = "Joy10Button5";

		public const string Joy10Button6 = "Joy10Button6";

		public const string Joy10Button7 = "Joy10Button7";

		public const string Joy10Button8 = "Joy10Button8";

		public const string Joy10Button9 = "Joy10Button9";

		public const string Joy10Button10 = "Joy10Button10";

		public const string Joy10Button11 = "Joy10Button11";

		public const string Joy10Button12 = "Joy10Button12";

		public const string Joy10Button13 = "Joy10Button13";

		public const string Joy10Button14 = "Joy10Button14";

		public const string Joy10Button15 = "Joy10Button15";

		public const string Joy10Button16 = "Joy10Button16";

		public const string Joy10Button17 = "Joy10Button17";

		public const string Joy10Button18 = "Joy10Button18";

		public const string Joy10Button19 = "Joy10Button19";

		public const string Joy11Axis1 = "Joy11Axis1";

		public const string Joy11Axis2 = "Joy11Axis2";

		public const string Joy11Axis3 = "Joy11Axis3";

		public const string Joy11Axis4 = "Joy11Axis4";

		public const string Joy11Axis5 = "Joy11Axis5";

		public const string Joy11Axis6 = "Joy11Axis6";

		public const string Joy11Axis7 = "Joy11Axis7";

		public const string Joy11Axis8 = "Joy11Axis8";

		public const string Joy11Axis9 = "Joy11Axis9";

		public const string Joy11Axis10 = "Joy11Axis10";

		public const string Joy11Axis11 = "Joy11Axis11";

		public const string Joy11Axis12 = "Joy11Axis12";

		public const string Joy11Axis13 = "Joy11Axis13";

		public const string Joy11Axis14 = "Joy11Axis14";

		public const string Joy11Axis15 = "Joy11Axis15";

		public const string Joy11Axis16 = "Joy11Axis16";

		public const string Joy11Axis17 = "Joy11Axis17";

		public const string Joy11Axis18 = "Joy11Axis18";

		public const string Joy11Axis19 = "Joy11Axis19";

		public const string Joy11Axis20 = "Joy11Axis20";

		public const string Joy11Axis21 = "Joy11Axis21";

		public const string Joy11Axis22 = "Joy11Axis22";

		public const string Joy11Axis23 = "Joy11Axis23";

		public const string Joy11Axis24 = "Joy11Axis24";

		public const string Joy11Axis25 = "Joy11Axis25";

		public const string Joy11Axis26 = "Joy11Axis26";

		public const string Joy11Axis27 = "Joy11Axis27";

		public const string Joy11Axis28 = "Joy11Axis28";

		public const string Joy11Axis29 = "Joy11Axis29";

		public const string Joy11Button0 = "Joy11Button0";

		public const string Joy11Button1 = "Joy11Button1";

		public const string Joy11Button2 = "Joy11Button2";

		public const string Joy11Button3 = "Joy11Button3";

		public const string Joy11Button4 = "Joy11Button4";

		public const string Joy11Button5 = "Joy11Button5";

		public const string Joy11Button6 = "Joy11Button6";

		public const string Joy11Button7 = "Joy11Button7";

		public const string Joy11Button8 = "Joy11Button8";

		public const string Joy11Button9 = "Joy11Button9";

		public const string Joy11Button10 = "Joy11Button10";

		public const string Joy11Button11 = "Joy11Button11";

		public const string Joy11Button12 = "Joy11Button12";

		public const string Joy11Button13 = "Joy11Button13";

		public const string Joy11Button14 = "Joy11Button14";

		public const string Joy11Button15 = "Joy11Button15";

		public const string Joy11Button16 = "Joy11Button16";

		public const string Joy11Button17 = "Joy11Button17";

		public const string Joy11Button18 = "Joy11Button18";

		public const string Joy11Button19 = "Joy11Button19";

		/// <summary>
		/// Mouse entries use the same pattern without a joystick number: axes 1 to 3 and buttons 0
		/// to 6. They are separate names from "Mouse X", "Mouse Y" and "Mouse ScrollWheel" above.
		/// Which input each one reads depends on its Input Manager entry.
		/// </summary>
		public const string MouseAxis1 = "MouseAxis1";

		public const string MouseAxis2 = "MouseAxis2";

		public const string MouseAxis3 = "MouseAxis3";

		public const string MouseButton0 = "MouseButton0";

		public const string MouseButton1 = "MouseButton1";

		public const string MouseButton2 = "MouseButton2";

		public const string MouseButton3 = "MouseButton3";

		public const string MouseButton4 = "MouseButton4";

		public const string MouseButton5 = "MouseButton5";

		public const string MouseButton6 = "MouseButton6";

	}

	/// <summary>
	/// Layer indices and bit masks. An index from 0 to 31 is what GameObject.layer holds and
	/// LayerMask.NameToLayer returns. A mask is the int that physics queries such as
	/// Physics.Raycast take as layerMask, with bit n set for layer n. Each XMask equals 1 &lt;&lt;
	/// X, so WaterMask = 1 &lt;&lt; Water = 1 &lt;&lt; 4 = 16.
	/// </summary>
	public static class Layers {

		/// <summary>
		/// Indices 3, 6, 7 and 26 to 30 have no constant. Indices are not consecutive, and adding a
		/// layer means adding both its index and its mask.
		/// </summary>
		public const int Default = 0;

		public const int TransparentFX = 1;

		/// <summary>
		/// The built-in layer "Ignore Raycast" has a space, so the identifier uses an underscore.
		/// Unity reads only the value 2, not the spelling.
		/// </summary>
		public const int Ignore_Raycast = 2;

		public const int Water = 4;

		public const int UI = 5;

		/// <summary>
		/// Layers.Player is the int 8, used for layer tests, while Tags.Player is a string used for
		/// tag tests. gameObject.layer == Layers.Player and CompareTag(Tags.Player) check different
		/// settings and can disagree for the same object.
		/// </summary>
		public const int Player = 8;

		public const int NPC = 9;

		public const int NPCFriend = 10;

		public const int Dead = 11;

		/// <summary>
		/// Ground and Wall are separate bits, so a query that should hit both ORs the masks:
		/// GroundMask | WallMask = 4096 + 524288 = 528384.
		/// </summary>
		public const int Ground = 12;

		public const int IgnoreProjector = 13;

		public const int PostProcess01 = 14;

		/// <summary>
		/// The four fog volume layers take consecutive indices 15 to 18. Their masks OR together to
		/// 32768 + 65536 + 131072 + 262144 = 491520.
		/// </summary>
		public const int FogVolumeShadowCaster = 15;

		public const int FogVolume = 16;

		public const int FogVolumeSurrogate = 17;

		public const int FogVolumeUniform = 18;

		public const int Wall = 19;

		public const int Obstacle = 20;

		public const int Trigger = 21;

		/// <summary>
		/// Layers.ToHide (22) and Tags.ToHide are independent settings. An object may carry either
		/// one, both or neither.
		/// </summary>
		public const int ToHide = 22;

		public const int IgnoreNavMesh = 23;

		public const int Decals = 24;

		public const int SpawnPoint = 25;

		/// <summary>
		/// BakeHide takes the last slot, 31, so its mask needs the sign bit; see BakeHideMask.
		/// </summary>
		public const int BakeHide = 31;

		/// <summary>
		/// To include several layers, OR their masks, e.g. PlayerMask | NPCMask = 256 + 512 = 768.
		/// To exclude one, AND with its complement, e.g. ~Ignore_RaycastMask = ~4 = -5, which
		/// clears only bit 2. DefaultMask is 1 (bit 0), not 0, which would match no layer.
		/// </summary>
		public const int DefaultMask = 1;

		public const int TransparentFXMask = 2;

		public const int Ignore_RaycastMask = 4;

		/// <summary>
		/// WaterMask is 16, not 8, because Water is index 4 and the mask is that bit. The value 8
		/// would be bit 3, which no layer here uses.
		/// </summary>
		public const int WaterMask = 16;

		public const int UIMask = 32;

		/// <summary>
		/// PlayerMask = 1 &lt;&lt; 8 = 256. From here each mask doubles with each consecutive
		/// index, up to 2^25 for SpawnPoint.
		/// </summary>
		public const int PlayerMask = 256;

		public const int NPCMask = 512;

		public const int NPCFriendMask = 1024;

		public const int DeadMask = 2048;

		public const int GroundMask = 4096;

		public const int IgnoreProjectorMask = 8192;

		public const int PostProcess01Mask = 16384;

		public const int FogVolumeShadowCasterMask = 32768;

		public const int FogVolumeMask = 65536;

		public const int FogVolumeSurrogateMask = 131072;

		public const int FogVolumeUniformMask = 262144;

		public const int WallMask = 524288;

		public const int ObstacleMask = 1048576;

		public const int TriggerMask = 2097152;

		public const int ToHideMask = 4194304;

		public const int IgnoreNavMeshMask = 8388608;

		public const int DecalsMask = 16777216;

		public const int SpawnPointMask = 33554432;

		/// <summary>
		/// 1 &lt;&lt; 31 sets only the sign bit of an int, giving int.MinValue, -2147483648. A
		/// bitwise test such as (mask &amp; Layers.BakeHideMask) != 0 still works. A test like mask
		/// &gt; 0 is false for any mask that includes this bit.
		/// </summary>
		public const int BakeHideMask = -2147483648;
	}

	/// <summary>
	/// Scene build indices, as taken by SceneManager.LoadScene(int). Each value is a scene's
	/// position in the build settings list, so reordering that list changes which scene a number
	/// loads, with no compile error.
	/// </summary>
	public static class Scenes {

		/// <summary>
		/// Build index 0 is the scene a player build opens first at startup.
		/// </summary>
		public const int InitScene = 0;

		/// <summary>
		/// Only indices 0 and 1 are named, so a scene at index 2 or later has no constant.
		/// </summary>
		public const int Clear = 1;

	}

	/// <summary>
	/// Only the built-in Default sorting layer is listed, with value 0. Any added sorting layer has
	/// no constant here.
	/// </summary>
	public static class SortingLayers {

		public const int Default = 0;

	}

	/// <summary>
	/// Tag strings for calls such as GameObject.CompareTag(Tags.Player) and GameObject.FindWithTag.
	/// Each must exactly match a tag defined in the project's tag settings. The compiler cannot
	/// check that a tag exists.
	/// </summary>
	public static class Tags {

		/// <summary>
		/// Untagged through GameController are Unity's built-in tags. WorldSpaceUI and the tags
		/// after it are defined by the project.
		/// </summary>
		public const string Untagged = "Untagged";

		public const string Respawn = "Respawn";

		public const string Finish = "Finish";

		/// <summary>
		/// Unity strips objects tagged EditorOnly from player builds, so a search by this tag finds
		/// them only in the editor.
		/// </summary>
		public const string EditorOnly = "EditorOnly";

		/// <summary>
		/// Camera.main returns an enabled camera tagged MainCamera, so moving this tag to another
		/// camera changes what Camera.main returns everywhere.
		/// </summary>
		public const string MainCamera = "MainCamera";

		public const string Player = "Player";

		public const string GameController = "GameController";

		public const string WorldSpaceUI = "WorldSpaceUI";

		/// <summary>
		/// SpawnArea1 and SpawnArea2 are the only spawn area tags, so a name built as "SpawnArea" +
		/// n matches a constant only for n of 1 or 2.
		/// </summary>
		public const string SpawnArea1 = "SpawnArea1";

		public const string SpawnArea2 = "SpawnArea2";

		public const string Fire = "Fire";

		public const string Terrain = "Terrain";

		public const string ToHide = "ToHide";

		public const string Emissive_to_baked = "Emissive_to_baked";

		public const string CardCamera = "CardCamera";

	}

}
