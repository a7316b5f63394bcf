/*
 * Serializable enum whose members carry explicit, non-sequential integer values rather than
 * ordinal positions.
 */
using System;

[Serializable]
public enum 语言选择
{
	中文 = 40,
	繁体 = 6,
	英文 = 10,
	日文 = 22,
	阿拉伯 = 1,
	德文 = 15,
	法文 = 14,
	西班牙 = 34
}
