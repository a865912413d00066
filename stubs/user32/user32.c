/* Stand-in for Windows' user32.dll (not available here): GetSystemMetrics for the small icon size. */
#define SM_CXSMICON 49
#define SM_CYSMICON 50

int GetSystemMetrics(int index)
{
    return index == SM_CXSMICON || index == SM_CYSMICON ? 16 : 0;
}
