/*
 * Turns generated spreadsheet rows into display strings. GetLocalize picks the column of a
 * Languages row that matches SystemManager.Language. The extension methods each expose one text
 * field of a row type, so callers read them as row.Name(), row.Text() and so on.
 */
using Google2u;

/// <summary>
/// 表示文字列の取得
/// </summary>
public static class Google2uStringLocalize
{
    /// <summary>
    /// 言語設定 (SystemManager.Language) に合わせた文言を返す
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static string GetLocalize(Languages.rowIds id)
    {
        LanguagesRow row = Languages.Instance.GetRow(id);

        switch (SystemManager.Language)
        {
            case SystemManager.SupportLanguages.English:
                return row._English;
            case SystemManager.SupportLanguages.ChineseSimplified:
                return row._Simplifiedcharacters;
            case SystemManager.SupportLanguages.ChineseTraditional:
                return row._TraditionalChinese;
            // Japanese, or any setting not listed above, falls back to the _Japanase column.
            default:
                return row._Japanase;
        }
    }

    public static string Name(this ItemsRow row)
    {
        return row._Name;
    }

    public static string Name(this TutorialsRow row)
    {
        return row._Name;
    }

    public static string Name(this CustomersRow row)
    {
        return row._Name;
    }

    public static string Description(this CustomersRow row)
    {
        return row._Description;
    }

    public static string Text(this TutorialsRow row)
    {
        return row._Text;
    }

    public static string Value(this TipsRow row)
    {
        return row._Value;
    }

    public static string Value(this EventLinesRow row)
    {
        return row._Value;
    }

    public static string MessageValue(this LinesRow row)
    {
        return row._MessageValue;
    }
}
