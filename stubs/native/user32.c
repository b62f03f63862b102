/* Stand-in for the Windows call LockWindowUpdate, which Mono cannot reach: painting is never frozen here. */
int LockWindowUpdate(void *hWndLock) { (void)hWndLock; return 1; }
