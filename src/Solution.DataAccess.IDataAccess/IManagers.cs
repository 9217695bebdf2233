// MenuInfoBll引用了这两个命名空间，其中没有被调用的类型
namespace Solution.DataAccess.IDataAccess.IManagers
{
}
