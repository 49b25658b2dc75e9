/*
 * Stand-in for the two DWMAPI.DLL functions the DUT Error Counts Import log window imports, built as
 * libdwmapi.so. X11 has no desktop window manager composition, so DwmIsCompositionEnabled reports
 * it off and the log window places itself by the plain form bounds; DwmGetWindowAttribute has no
 * frame to report and fails with E_NOTIMPL.
 */
#include <stdint.h>

int32_t DwmIsCompositionEnabled(int32_t *enabled)
{
  if (enabled) *enabled = 0;
  return 0;
}

int32_t DwmGetWindowAttribute(void *hwnd, int32_t attribute, void *value, int32_t size)
{
  (void)hwnd; (void)attribute; (void)value; (void)size;
  return (int32_t)0x80004001;
}
