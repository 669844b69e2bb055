// Stand-in for PlistCS, handed on to plist-cil: readPlistSource parses a property list held in a string
// into dictionaries, lists, strings and numbers.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Claunia.PropertyList;

namespace PlistCS
{
    public static class Plist
    {
        public static object readPlistSource(string source) => Convert(PropertyListParser.Parse(Encoding.UTF8.GetBytes(source)));

        static object Convert(NSObject o)
        {
            switch (o)
            {
                case NSDictionary d: return d.ToDictionary(kv => kv.Key, kv => Convert(kv.Value));
                case NSArray a: return a.Select(Convert).ToList();
                case NSString s: return s.Content;
                case NSNumber n: return n.isBoolean() ? (object)n.ToBool() : n.isInteger() ? (object)n.ToInt() : n.ToDouble();
                default: return o.ToObject();
            }
        }
    }
}
