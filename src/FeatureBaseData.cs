/// <summary>
/// Holds fixed string tables for family finances and features. RandomFeatures numbers the features
/// and swaps each index with a random one drawn from the whole range. It then returns the features
/// at the first three indices, so the table needs at least three entries. RandomFeature always
/// returns the second entry.
/// </summary>
public static class FeatureBaseData
{
    public static string[] family_financial = new string[] { "富裕", "小康", "贫穷" };

    public static string[] features = new string[] { "普通", "游戏天才", "编程天赋"}; 

    public static string[] RandomFeatures()
    {
        int[] arr = new int[FeatureBaseData.features.Length];
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i] = i;
        }
        //随机打乱
        for (int i = 0; i < arr.Length; i++)
        {
            int random = UnityEngine.Random.Range(0, arr.Length);
            int temp = arr[random];
            arr[random] = arr[i];
            arr[i] = temp;
        }
        string[] str = new string[3] 
        {
            FeatureBaseData.features[arr[0]],
            FeatureBaseData.features[arr[1]],
            FeatureBaseData.features[arr[2]],
        };
        return str;
    }

    public static string RandomFeature()
    {
        return FeatureBaseData.features[1];
    }
}
