// Runs the scene built by SceneBuilder at a fixed step: dotnet run --project example -- [seconds] [difficulty]
using FireFangFighter;
using UnityEngine;

int seconds = args.Length > 0 ? int.Parse(args[0]) : 120;
int difficulty = args.Length > 1 ? int.Parse(args[1]) : 1;
const int FramesPerSecond = 50;
UnityEngine.Random.InitState(1);
Elrivex_Scene444 scene = SceneBuilder.Build(difficulty);
for (int frame = 1; frame <= seconds * FramesPerSecond; frame++)
{
    EngineLoop.Step(1f / FramesPerSecond);
    if (frame % FramesPerSecond != 0)
        continue;
    string line = $"{frame / FramesPerSecond,4} s  score {scene.CurScore,4}  planes {scene.EnemyList.Count}  bullets {scene.EnemyBulletList.Count,2}";
    foreach (GameObject boss in scene.EnemyBossList)
    {
        EnemyFighterBoss_s small = boss.GetComponent<EnemyFighterBoss_s>();
        EnemyFighterBoss_b big = boss.GetComponent<EnemyFighterBoss_b>();
        line += $"  {boss.name} Hp {(small != null ? small.Hp : big.Hp)} at {boss.transform.position}";
        if (boss.GetComponent<AudioSource>().isPlaying)
            line += " warning";
        if ((small != null ? small.pos1 : big.pos1).childCount > 0)
            line += " beam";
    }
    System.Console.WriteLine(line);
}
System.Console.WriteLine($"final score {scene.CurScore}");
