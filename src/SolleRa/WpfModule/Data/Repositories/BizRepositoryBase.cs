/*
 * Base repository whose constructor runs code-first table setup for T before the repository is
 * used.
 */
namespace SolleRa.WpfModule.Data.Repositories;

public abstract class BizRepositoryBase<T>
{
    protected BizRepositoryBase(SolleRa.Sugar.Sugar sugar) => sugar.GetDb().CodeFirst.InitTables<T>();
}
