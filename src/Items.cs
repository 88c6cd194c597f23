/// <summary>
/// Four item kinds numbered zero to three; the enum has internal access by default.
/// </summary>
enum Items {
	freeze_sky = 0,
	freeze_ground = 1,
	decrease_gravity = 2,
	cannon = 3
}
