/*
 * Groups integer ids for the Rewired input library into nested static classes: layout ids per
 * controller type, player ids labelled with display names through Rewired's attribute, and the
 * element ids of one virtual joystick. Being const, each value is copied into every call site at
 * compile time.
 */
namespace RewiredConsts {
	public static class Layout {

		public static class CustomController {
			public const int DEFAULT = 0;
		}

		public static class Joystick {
			public const int DEFAULT = 0;
		}

		public static class Keyboard {
			public const int DEFAULT = 0;
		}

		public static class Mouse {
			public const int DEFAULT = 0;
		}

	}

	public static class Player {

		[Rewired.Dev.PlayerIdFieldInfoAttribute(friendlyName = "System")]
		public const int SYSTEM = 9999999;

		[Rewired.Dev.PlayerIdFieldInfoAttribute(friendlyName = "MainPlayerBiatch")]
		public const int MAINPLAYER = 0;

	}

	public static class VirtualController {

		public static class VirtualJoystick {

			public const int SOURCEID = 0;

			public const string NAME = "VirtualJoystick";

			public static class Axis {
				public const int LEFT_STICK_X = 0;

				public const int LEFT_STICK_Y = 1;

				public const int RIGHT_STICK_X = 2;

				public const int RIGHT_STICK_Y = 3;

			}

			public static class Button {
				public const int ACTION1 = 4;

				public const int ACTION2 = 5;

				public const int ACTION3 = 6;

				public const int ACTION4 = 7;

				/// <summary>
				/// ACTION5 is 10, after MENU 8 and SELECT 9, so ids are not in declaration order.
				/// Button ids 4 to 10 continue past axis ids 0 to 3, so no button shares an id with
				/// an axis.
				/// </summary>
				public const int ACTION5 = 10;

				public const int MENU = 8;

				public const int SELECT = 9;

			}

		}

	}

}
