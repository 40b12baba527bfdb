/// <summary>
/// 天体类型：大中小
/// </summary>
public enum EnemyType
{
    Large = 1,
    Mid,
    Small
}
