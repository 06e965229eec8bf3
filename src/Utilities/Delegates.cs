namespace Utilities
{
    /// <summary>
    /// 引数なしのコールバック
    /// </summary>
    public delegate void VoidDelegate();

    /// <summary>
    /// 文字列を受け取るコールバック
    /// </summary>
    public delegate void StringDelegate( string value );
}
