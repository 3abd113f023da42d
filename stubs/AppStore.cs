// Stand-in for the app store's product service (not rebuilt): it answers which of the asked
// products it sells and at what price, from a catalogue that the host or a test fills. Nothing is
// bought here. Requests wait until a catalogue is there.
using System;
using System.Collections.Generic;
using System.Linq;

public static class AppStore
{
    private static Dictionary<string, string> _catalogue;
    private static readonly List<Action> _waiting = new List<Action>();

    /// <summary>Sets the products on sale (id to price string) and answers the waiting requests.</summary>
    public static void Fill(Dictionary<string, string> catalogue)
    {
        _catalogue = catalogue;
        foreach (var answer in _waiting) answer();
        _waiting.Clear();
    }

    /// <summary>Answers with the asked products that are sold, each with its price string.</summary>
    public static void RequestProducts(IEnumerable<string> ids, Action<Dictionary<string, string>> onAnswer)
    {
        var asked = ids.ToList();
        Action answer = () => onAnswer(asked.Where(_catalogue.ContainsKey).ToDictionary(id => id, id => _catalogue[id]));
        if (_catalogue != null) answer();
        else _waiting.Add(answer);
    }
}
