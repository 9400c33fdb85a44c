public enum ExamModelEnum
{
    help_zuobi
}
