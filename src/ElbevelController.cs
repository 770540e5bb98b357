/// <summary>
/// The Elbevel boss, driven like the level's boss.
/// </summary>
public class ElbevelController : BossController {
}
