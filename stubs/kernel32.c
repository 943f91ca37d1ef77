/* Stand-in for the two kernel32 calls of Program.cs off Windows (there is no console to attach
   to or free there; the process already writes to the terminal that started it). */
int AttachConsole(int processId) { (void)processId; return 1; }
int FreeConsole(void) { return 1; }
