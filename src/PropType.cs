/// <summary>
/// 0 (no member) means no prop. 顺序：元宝、天体降速、射速增强、火力增强
/// </summary>
public enum PropType
{
    YuanBao = 1,
    AsteroidsSpeedDown,
    BulletSpeedUp,
    BulletHurtUp
}
