/*
 * Lists the two outcomes of a drop: copying or moving.
 */
namespace RALMENEX.Controls.Layout
{
    public enum DropAction
    {
        COPY,
        MOVE
    }
}
