using System;
using System.Linq;
using System.Linq.Expressions;
using calbevel.Data;

namespace calbevel.Services
{
    /// <summary>
    /// The members that every entity service shares, all on the request's context.
    /// </summary>
    public interface IService<T> where T : class
    {
        ApplicationDbContext _context { get; }
        IQueryable<T> GetAll(Expression<Func<T, bool>> predicate, params Expression<Func<T, object>>[] includes);
        T GetById(string id);
        void Add(T entity);
        void Update(T entity);
        void Remove(string id);
        void Savechange();
    }
}
