/*
 * Provides a tree node that carries a value string and a type next to its text and image indices,
 * plus a loader that holds a tree view, a caption and a project list. The copy constructor
 * duplicates the value, text, type and both image indices, but does not copy child nodes.
 */
namespace App.Signatures
{
	/// <summary>
	/// TreeNode 的摘要说明。
	/// </summary>
	public partial class ItemTreeNode : System.Windows.Forms.TreeNode
	{
		private string valueText="";
		private string typeText="";
		public ItemTreeNode( string nodeValue, string nodeText,string nodeType,int imgIndex,int imgSelectIndex ) 
		{
			this.valueText =  nodeValue;
			this.Text = nodeText;
			this.NodeType = nodeType;
			this.ImageIndex = imgIndex;
			this.SelectedImageIndex = imgSelectIndex;
		}
		public ItemTreeNode(ItemTreeNode node) 
		{
			this.valueText =  node.NodeValue;
			this.Text = node.Text;
			this.NodeType = node.NodeType;
			this.ImageIndex = node.ImageIndex;
			this.SelectedImageIndex = node.SelectedImageIndex;
        }
    }
    #region MSBuildProject
    /// <summary>
    /// TreeBuilder 的摘要说明。
    /// </summary>
    public class XmlTreeLoader
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public XmlTreeLoader()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="treeView">树视图</param>
        public XmlTreeLoader(ref System.Windows.Forms.TreeView treeView)
        {
            // Only the reference is stored; the ref parameter does not bind this field to the
            // caller's variable.
            this.treeView = treeView;
        }
        /// <summary>
        /// 解决方案名
        /// </summary>
        public string Caption = "";
        /// <summary>
        /// 树视图
        /// </summary>
        private System.Windows.Forms.TreeView treeView = null;
        /// <summary>
        /// 解决方案文档
        /// </summary>
        private System.Xml.XmlDataDocument document = null;
        /// <summary>
        /// 解决方案中引用的项目
        /// </summary>
        private System.Collections.ArrayList projects = new System.Collections.ArrayList();

    }
    #endregion
}
