using UnityEngine;

/// <summary>
/// The project's prefabs: builds a script's GameObject tree, a child named after each public
/// GameObject or script field (NameLabel for nameLabel), filled the same way; a script field declared
/// after a GameObject field goes into that block. Then it adds the children the
/// plates look up by name, their button, collider and the selection's blink. The tree becomes
/// active last, so the scripts wake up with it complete.
/// </summary>
public static class ShopPrefabs
{
    public static T Create<T>(Transform parent, string name = null) where T : MonoBehaviour
    {
        var gameObject = Child(parent, name ?? typeof(T).Name);
        gameObject.SetActive(false);
        var script = gameObject.AddComponent<T>();
        Fill(script);

        if (script is BaseShopItemPlate)
        {
            gameObject.AddComponent<BoxCollider>().size = new Vector3(300f, 400f, 1f);
            Fill(script is IAPShopItemPlate ? gameObject.AddComponent<UIMainButton>() : gameObject.AddComponent<UIBaseButton>());
        }

        var common = script as CommonShopItemPlate;
        if (common != null)
        {
            Child(gameObject.transform, "WeaponTexture").AddComponent<UITexture>();
            Child(gameObject.transform, "WeaponTextureMystery").AddComponent<UITexture>();
            common.nameBack.width = 432;
            common.defaultColor = Color.white;
            common.emphasizedColor = new Color(1f, 0.85f, 0.2f);
            common.defaultBackColor = new Color(0.2f, 0.2f, 0.2f);
            common.emphasizedBackColor = new Color(0.5f, 0.4f, 0.1f);
            var blink = common.selection.gameObject.AddComponent<UIAnimationAlpha>().Setup(0.3f, 0.8f, 0f, 0.5f, Interpolators.EasingType.Linear);
            blink.loop = true;
            blink.destroyOnFinish = false;
        }

        if (script is IAPShopItemPlate)
        {
            Child(gameObject.transform, "CountLabel").AddComponent<UILabel>();
            foreach (var texture in new[] { "Icon", "LoadingFade", "LoadingCircle" })
            {
                Child(gameObject.transform, texture).AddComponent<UITexture>();
            }
            foreach (var badge in new[] { "BadgeCorner", "BadgeTop" })
            {
                Child(Child(gameObject.transform, badge).transform, "Label").AddComponent<UILabel>();
            }
        }

        gameObject.SetActive(true);
        return script;
    }

    private static GameObject Child(Transform parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent;
        return child;
    }

    private static void Fill(MonoBehaviour script)
    {
        var block = script.transform;
        foreach (var field in script.GetType().GetFields())
        {
            var name = char.ToUpper(field.Name[0]) + field.Name.Substring(1);
            if (field.FieldType == typeof(GameObject))
            {
                block = Child(script.transform, name).transform;
                field.SetValue(script, block.gameObject);
            }
            else if (field.FieldType.IsSubclassOf(typeof(MonoBehaviour)))
            {
                var child = (MonoBehaviour)Child(block, name).AddComponent(field.FieldType);
                field.SetValue(script, child);
                Fill(child);
            }
        }
    }
}
