/// <summary>
/// A two-way choice, HongBao or YuanBao; HongBao is 0.
/// </summary>
public enum HongBaoOrYuanBao
{
    HongBao,
    YuanBao
}
