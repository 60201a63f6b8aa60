namespace MIVITIX.Core.BusinessLogic.Utils
{
    /// <summary>
    /// What a TreeWalks visit callback tells the walk to do next. The callers name the same three
    /// commands in more than one way: None goes on into the children like Continue, and Skip and
    /// SkipChildren leave the node's children out like PruneChildren.
    /// </summary>
    public enum WalkCommand
    {
        Continue,
        Break,
        PruneChildren,
        None = Continue,
        Skip = PruneChildren,
        SkipChildren = PruneChildren
    }
}
