/*
 * Generic data access over one entity set of ApplicationDbContext. Reads return composable queries
 * or single rows, while Add, Update and Remove only mark changes, which reach the database when
 * Savechange runs.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using calbevel.Data;

namespace calbevel.Services
{
    public class Service<T> : IService<T> where T : class
    {
        public Service(ApplicationDbContext context)
        {
            _context = context;
        }

        public ApplicationDbContext _context { get; }

        public IQueryable<T> GetAll(Expression<Func<T, bool>> predicate, params Expression<Func<T, object>>[] includes)
        {
            IQueryable<T> query = _context.Set<T>().Where(predicate);
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
            return query;
        }

        public T GetById(string id) => _context.Set<T>().Find(id);

        public void Add(T entity) => _context.Set<T>().Add(entity);

        public void Update(T entity) => _context.Set<T>().Update(entity);

        /// <summary>
        /// Looks the row up first; if no row has that id, Find returns null and Remove throws
        /// rather than doing nothing.
        /// </summary>
        public void Remove(string id) => _context.Set<T>().Remove(GetById(id));

        public void Savechange() => _context.SaveChanges();
    }
}
