/*
 * Contract for a tree node that returns its child elements as a list, along with their element
 * kind and runtime type.
 */
using System;
using System.Collections.Generic;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Controls
{
    public interface IListTreeNode
    {
        List<BaseElement> GetElementList();
        ElementType ChildElementType { get;}
        Type ChildType { get;}
    }
}
