/*
 * Serves a JSON API over partners: listing with a search term and paging, reading one partner with
 * its invoices, and creating, replacing and deleting partners. Request and response bodies are
 * view models that AutoMapper converts to and from Partner entities. Writes go through
 * IPartnerService's Add, Update or Remove, followed by Savechange. Details, Edit and Create then
 * read the partner back through the service's _context so that its invoices come along.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using calbevel.Models;
using calbevel.ViewModels.Partners;
using Microsoft.AspNetCore.Authorization;
using calbevel.Services;

namespace calbevel.Controllers
{

    public class PartnersApiController : ApiBaseController
    {
        private readonly IPartnerService _partnerService;
        private readonly IMapper _mapper;

        public PartnersApiController(IPartnerService partnerService, IMapper mapper)
        {
            _partnerService = partnerService;
            _mapper = mapper;
        }


        /// <summary>
        /// The list only holds partners whose InOut equals the inOut flag. i is a zero-based page
        /// index and n the page size, so i = 2, n = 10 skips 20 partners in name-then-description
        /// order and returns the next 10.
        /// </summary>
        [HttpGet]
        [Produces(typeof(IEnumerable<PartnerBaseModel>))]
        public async Task<ActionResult> Index(bool inOut, string term = "", int i = 0, int n = 10)
        {
            var items = _partnerService
                .GetAll(c => c.InOut == inOut);

            // Filter
            if (!string.IsNullOrEmpty(term))
            {
                // A term matches when Name or Description begins with it or contains it right
                // after a space, which is the start of any word. For example, "box" matches "box
                // shop" and "red box" but not "inbox".
                items = items.Where(p => p.Name.StartsWith(term)
                        || p.Name.Contains(string.Format(" {0}", term))
                        || p.Description.StartsWith(term)
                        || p.Description.Contains(string.Format(" {0}", term)));
            }

            // Sort
            var list = await items
                .OrderBy(p => p.Name)
                .ThenBy(p => p.Description)
                .Skip(i * n)
                .Take(n)
                .ToListAsync();

            var models = _mapper.Map<IEnumerable<PartnerBaseModel>>(list);
            return Ok(models);
        }

        [HttpGet("{id}")]
        [Produces(typeof(PartnerFullModel))]
        public async Task<IActionResult> Details(String id)
        {
            // Queries the service's context directly instead of GetById so that the partner's
            // Invoices are loaded for the full model.
            var partner = await _partnerService._context.Partners
                .Include(p => p.Invoices)
                .FirstOrDefaultAsync(p => p.PartnerId == id);

            if (partner == null)
            {
                return NotFound();
            }

            var model = _mapper.Map<PartnerFullModel>(partner);
            return Ok(model);
        }

        [HttpPut("{id}")]
        public async Task<IActionResult> Edit(string id, PartnerBaseModel model)
        {
            // The route id must equal the body's PartnerId. Otherwise the request gets a 400
            // before anything is mapped or saved.
            if (id != model.PartnerId)
            {
                return BadRequest();
            }

            // Builds a new Partner from the request body and hands it to Update. The stored
            // partner is not loaded first.
            var partner = _mapper.Map<Partner>(model);
            _partnerService.Update(partner);

            try
            {
                _partnerService.Savechange();
            }
            catch (DbUpdateException)
            {
                throw;
            }

            // Reloads the saved partner with its invoices so that the response has the same full
            // shape as Details.
            var _edited = await _partnerService._context.Partners
                .Include(p => p.Invoices)
                .FirstOrDefaultAsync(p => p.PartnerId == partner.PartnerId);

            var edited = _mapper.Map<PartnerFullModel>(_edited);
            return Ok(edited);
        }

        [HttpPost]
        [Produces(typeof(PartnerFullModel))]
        public async Task<IActionResult> Create(PartnerBaseModel model)
        {
            // The new partner's PartnerId comes from whatever the mapping produces from the
            // request body, and the read-back below looks it up by that value.
            var partner = _mapper.Map<Partner>(model);

            _partnerService.Add(partner);
            try
            {
                _partnerService.Savechange();
            }
            catch (DbUpdateException)
            {
                throw;
            }
            // Reads the created partner back with its invoices and returns it with 200 rather than
            // 201.
            var _created = await _partnerService._context.Partners
                .Include(p => p.Invoices)
                .FirstOrDefaultAsync(p => p.PartnerId == partner.PartnerId);

            var created = _mapper.Map<PartnerFullModel>(_created);
            return Ok(created);
        }


        [HttpDelete("{id}")]
        public async Task<IActionResult> Delete(String id)
        {
            // Existence is checked first so that an unknown id yields 404. Remove is then called
            // with the id rather than the loaded entity.
            var partner = _partnerService.GetById(id);
            if (partner == null)
            {
                return NotFound();
            }

            _partnerService.Remove(id);
            _partnerService.Savechange();

            return NoContent();
        }
    }
}
