/*
 * Logger singleton named "Shop", with its level set to 20.
 */
using UnityEngine;

public class ShopLogger : LoggerSingleton<ShopLogger>
{
	public ShopLogger()
	{
		SetLoggerName("Shop");
		SetLevel(20);
	}
}
