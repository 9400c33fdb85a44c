/*
 * Keeps the fixed catalogue of ten plan templates, each tagged with a PlanEnum category.
 */
using UnityEngine;
public static class PlanBaseData 
{
    /// <summary>
    /// 创建特定
    /// </summary>
    public static OnePlanData[] onePlanDatas = new OnePlanData[]
    {
        new OnePlanData(PlanEnum.shangke,"专业学习",-0.1f,-0.1f,0 , 0),
        new OnePlanData(PlanEnum.all,"英语学习",-0.1f,-0.1f,0 , 0),
        new OnePlanData(PlanEnum.all,"游戏",0.1f,0.1f,-0.1f , 0),
        new OnePlanData(PlanEnum.all,"绘画",-0.1f,0.1f,-0.1f , 0),
        new OnePlanData(PlanEnum.all,"编程",-0.1f,0.1f,-0.1f , 0),
        new OnePlanData(PlanEnum.all,"音乐", -0.1f,0.1f,-0.1f , 0),
        new OnePlanData(PlanEnum.all,"做视频", -0.1f, 0.1f,-0.1f ,0),
        new OnePlanData(PlanEnum.jiaqi,"旅游",-0.1f,0.1f,0 ,0.1f),
        new OnePlanData(PlanEnum.three,"考研学习",-0.1f,0.1f, 0,0.1f),
        new OnePlanData(PlanEnum.three,"毕业设计",-0.1f,0.1f,0,0.1f),
    };
}
