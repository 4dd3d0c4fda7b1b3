/*
 * Lists the mouse buttons with left, right and middle numbered 0 to 2.
 */
namespace RenriNia {

	enum MouseButtonDown {
		MBD_LEFT=0,
		MBD_RIGHT=1,
		MBD_MIDDLE=2,
	}
}
