/*
 * List item exposing a numeric ID, a string UID and a name.
 */
namespace WelreNor.UI.Controls {
    public interface IRichListItem {
        long ID { get; }

        string UID { get; }

        string Name { get; }
    }
}
