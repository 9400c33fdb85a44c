public enum SexEnum
{
    boy,
    girl,
    male
}
