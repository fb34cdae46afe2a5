/*
 * Quits on Escape, or, once the app has paused, after 300 frames pass with no primary mouse press.
 */
using UnityEngine;

public class Quit_or : MonoBehaviour {


private bool AppClose = false;
private int TApptime = 300; // 变量开始的时间把他设置为
private int TEndTime; // 离开游戏的时候一直不退出 设定的时间


void Start()
{
AppClose = false;
}

void Update()
{
if (AppClose == false)
{
if (Input.GetKeyDown(KeyCode.Escape))//判断为keypad上的返回键
{
Application.Quit();
}
}
else
{
if (Input.GetMouseButton(0))
{
AppClose = false;
}
// Counts frames, not seconds, so at 60 fps the limit is five seconds.
TEndTime += 1;
if (TEndTime >= TApptime)
{
Application.Quit();
}
}
}

void OnApplicationPause()
{
AppClose = true;
TEndTime = 0;
}
}
