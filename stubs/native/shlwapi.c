/* Stand-in for shlwapi.dll's StrToIntEx: reads optional white space, an optional sign and a
   decimal number, or with flag STIF_SUPPORT_HEX (1) a "0x" hexadecimal number. Returns 0 and sets
   *result to 0 when no digit is found, as the Windows function does. */
#include <ctype.h>

#define STIF_SUPPORT_HEX 1

int StrToIntEx(const char *text, int flags, int *result)
{
    unsigned int value = 0;
    int negative = 0, digits = 0;

    *result = 0;
    if (text == 0) return 0;
    while (isspace((unsigned char)*text)) text++;
    if (*text == '-' || *text == '+') negative = *text++ == '-';
    if ((flags & STIF_SUPPORT_HEX) && text[0] == '0' && (text[1] == 'x' || text[1] == 'X')) {
        for (text += 2; isxdigit((unsigned char)*text); text++, digits++)
            value = value * 16 + (isdigit((unsigned char)*text) ? *text - '0' : (tolower((unsigned char)*text) - 'a' + 10));
    } else {
        for (; isdigit((unsigned char)*text); text++, digits++)
            value = value * 10 + (*text - '0');
    }
    if (digits == 0) return 0;
    *result = negative ? -(int)value : (int)value;
    return 1;
}
