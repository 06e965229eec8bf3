using System;

namespace Utilities
{
    public static class DebugEx
    {
        /// <summary>
        /// エディタ上でのみ実行する
        /// </summary>
        /// <param name="action"></param>
        public static void EditorCode(Action action)
        {
#if UNITY_EDITOR
            if (action != null) { action(); }
#endif
        }
    }
}
