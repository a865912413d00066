/* Stand-in for Windows Installer's msi.dll (not available here): MsiEnumRelatedProducts over a plain
 * text product list whose path MSI_PRODUCT_LIST gives, one "{upgrade code} {product code}" a line.
 * Mono passes the CharSet.Auto strings as UTF-8 under the plain export name. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define ERROR_SUCCESS 0
#define ERROR_INVALID_PARAMETER 87
#define ERROR_NO_MORE_ITEMS 259

int MsiEnumRelatedProducts(const char *upgradeCode, int reserved, int productIndex, char *productBuf)
{
    const char *path = getenv("MSI_PRODUCT_LIST");
    char line[256], upgrade[128], product[128];
    int found = 0;
    FILE *list;

    if (upgradeCode == NULL || reserved != 0 || productIndex < 0 || productBuf == NULL)
        return ERROR_INVALID_PARAMETER;
    if (path == NULL || (list = fopen(path, "r")) == NULL)
        return ERROR_NO_MORE_ITEMS;
    while (fgets(line, sizeof line, list) != NULL) {
        if (sscanf(line, "%127s %127s", upgrade, product) != 2 || strcasecmp(upgrade, upgradeCode) != 0)
            continue;
        if (found++ == productIndex) {
            fclose(list);
            snprintf(productBuf, 39, "%s", product);
            return ERROR_SUCCESS;
        }
    }
    fclose(list);
    return ERROR_NO_MORE_ITEMS;
}
