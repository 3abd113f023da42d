using UnityEngine;

public class ShopLogger : LoggerSingleton<ShopLogger>
{
	public ShopLogger()
	{
		LoggerSingleton<ShopLogger>.SetLoggerName("Shop");
		// Level 20 sets the minimum level this named "Shop" logger passes on.
		LoggerSingleton<ShopLogger>.SetLevel(20);
	}
}
