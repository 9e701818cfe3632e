/* Stand-in for the native licence library 3DML.L4CB.dll that L4CBWrapper imports. It stands for a
   licence server and always refuses: the token is left as it was and the callback is never
   called, so L4CBWrapper.Valid stays false. */
void Init(int *token, void (*callback)(void)) { (void)token; (void)callback; }
void InitTE(int *token, void (*callback)(void)) { (void)token; (void)callback; }
void Close(void) { }
