/* Stand-in for user32.dll's hotkey calls (Mono loads libuser32.so from the exe's folder).
   There is no global hotkey under X here: registering succeeds and no WM_HOTKEY is sent. */
int RegisterHotKey(void *hWnd, int id, unsigned int fsModifiers, unsigned int vk)
{
	return 1;
}

int UnregisterHotKey(void *hWnd, int id)
{
	return 1;
}
