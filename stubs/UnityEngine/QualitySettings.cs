// Stand-in for Unity's engine: QualitySettings, Unity's six named levels.
namespace UnityEngine
{
    public static class QualitySettings
    {
        static readonly string[] levels = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        static int level = levels.Length - 1;

        public static string[] names
        {
            get { return (string[])levels.Clone(); }
        }

        public static int GetQualityLevel()
        {
            return level;
        }

        /// <summary>
        /// Ignores applyExpensiveChanges, which Unity uses to apply costly changes like
        /// anti-aliasing.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true)
        {
            level = Mathf.Clamp(index, 0, levels.Length - 1);
        }

        internal static void Reset()
        {
            level = levels.Length - 1;
        }
    }
}
