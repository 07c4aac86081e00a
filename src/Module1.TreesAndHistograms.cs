/*
 * Builds and tears down count trees, histogram lists and cumulative frequency tables, plus a few
 * helpers for pixel prediction and weight setup. Trees are stored as first child plus next
 * sibling: nodes with a scalar value use left and right, and nodes with a vector use successor and
 * brother. In the vector path, next_level_node_2 finds or adds a child, update_histogram records
 * what followed at that node, get_tree_information sums the cost of the leaf histograms, and
 * free_tree_recursive releases everything. The shared counter lfdNr numbers nodes as they are
 * created and is decremented as they are freed. ERRCODE is checked right after each calloc, and a
 * value of 4 makes the creating method return null.
 */
using System.Windows.Forms;

internal partial class Module1
{
	/// <summary>
	/// Allocates a new node as the right sibling of t_node and gives it value X, count 1 and the
	/// next id from lfdNr. t_node must be the last sibling, because any existing right link is
	/// overwritten.
	/// </summary>
	internal static unsafe C_TREE_NODE* create_next_item(C_TREE_NODE* t_node, uint X)
	{
		t_node->right = (C_TREE_NODE*)calloc(1u, (uint)sizeof(C_TREE_NODE));
		C_TREE_NODE* result;
		if (ERRCODE == 4)
		{
			result = null;
		}
		else
		{
			t_node = t_node->right;
			t_node->value = X;
			t_node->count = 1;
			t_node->right = null;
			t_node->left = null;
			t_node->id = (int)lfdNr;
			lfdNr += 1u;
			result = t_node;
		}
		return result;
	}

	/// <summary>
	/// Finds the child of t_node whose value is X and increments its count, or adds that child with
	/// count 1. The first child is reached through left, and the remaining children are chained
	/// through right.
	/// </summary>
	internal static unsafe C_TREE_NODE* next_level_node(C_TREE_NODE* t_node, uint X)
	{
		C_TREE_NODE* result;
		if (t_node->left == null)
		{
			t_node->left = (C_TREE_NODE*)calloc(1u, (uint)sizeof(C_TREE_NODE));
			if (ERRCODE == 4)
			{
				result = null;
			}
			else
			{
				t_node = t_node->left;
				t_node->right = null;
				t_node->left = null;
				t_node->value = X;
				t_node->count = 1;
				t_node->id = (int)lfdNr;
				lfdNr += 1u;
				result = t_node;
			}
		}
		else
		{
			t_node = t_node->left;
			// The scan stops on a match or at the last sibling, so the else branch appends the new
			// value at the end of the chain.
			while (t_node->value != X && t_node->right != null)
			{
				t_node = t_node->right;
			}
			if (t_node->value == X)
			{
				t_node->count += 1;
			}
			else
			{
				t_node = create_next_item(t_node, X);
			}
			result = t_node;
		}
		return result;
	}

	internal static unsafe void free_hist(HIST_LIST_ELEM2* hist_elem)
	{
		// The rest of the list is freed first, then this element.
		if (hist_elem->next != null)
		{
			free_hist(hist_elem->next);
		}
		if (hist_elem != null)
		{
			free(hist_elem);
		}
	}

	/// <summary>
	/// Frees depth-first: the subtree under successor, then the brother chain, then this node's
	/// histogram list, then the node itself. lfdNr is decremented once per freed node, so it drops
	/// back by the number of nodes the tree held.
	/// </summary>
	internal static unsafe void free_tree_recursive(C_TREE_NODE_2* t_node)
	{
		if (t_node->successor != null)
		{
			free_tree_recursive(t_node->successor);
		}
		if (t_node->brother != null)
		{
			free_tree_recursive(t_node->brother);
		}
		if (t_node->histogram_pntr != null)
		{
			free_hist(t_node->histogram_pntr);
		}
		if (t_node != null)
		{
			free(t_node);
		}
		lfdNr -= 1u;
	}

	/// <summary>
	/// Counts the nodes on each depth into count_nodes[level]. Children go one level deeper and
	/// brothers stay on the same level, so the array needs one entry for every depth the tree
	/// reaches.
	/// </summary>
	internal static unsafe void scan_tree_2(C_TREE_NODE_2* t_node, int level, uint* count_nodes)
	{
		count_nodes[level] += 1u;
		if (t_node->successor != null)
		{
			scan_tree_2(t_node->successor, level + 1, count_nodes);
		}
		if (t_node->brother != null)
		{
			scan_tree_2(t_node->brother, level, count_nodes);
		}
	}

	/// <summary>
	/// Only leaves (nodes without a successor) add to information_content, which accumulates as the
	/// tree is walked. Each leaf adds penalty times its number of distinct histogram entries, plus
	/// count * -log2(count / frequency) for each entry.
	/// </summary>
	internal static unsafe void get_tree_information(C_TREE_NODE_2* t_node)
	{
		if (t_node->successor != null)
		{
			get_tree_information(t_node->successor);
		}
		else
		{
			information_content += t_node->histcount * penalty;
			HIST_LIST_ELEM2* ptr = t_node->histogram_pntr;
			while (ptr != null)
			{
				double num = (double)ptr->count / (double)t_node->frequency;
				// The factor 1.442695041 is 1/ln 2, which turns the natural log into log2.
				// Example: frequency 4 with counts 3 and 1 gives 3*0.415 + 1*2 = 3.245 bits, and
				// because log is negative this subtraction increases the total.
				information_content -= ptr->count * log(num) * 1.442695041;
				ptr = ptr->next;
			}
		}
		if (t_node->brother != null)
		{
			get_tree_information(t_node->brother);
		}
	}

	/// <summary>
	/// Vector version of create_next_item: it appends a brother after t_node, copies numOfElements
	/// values of Y into observation, and sets frequency to 1.
	/// </summary>
	internal static unsafe C_TREE_NODE_2* create_next_item_2(C_TREE_NODE_2* t_node, int* Y, uint numOfElements)
	{
		t_node->brother = (C_TREE_NODE_2*)calloc(1u, (uint)sizeof(C_TREE_NODE_2));
		C_TREE_NODE_2* result;
		if (ERRCODE == 4)
		{
			result = null;
		}
		else
		{
			t_node = t_node->brother;
			t_node->brother = null;
			t_node->successor = null;
			t_node->histogram_pntr = null;
			for (uint num = 0u; num < numOfElements; num += 1u)
			{
				t_node->observation[num] = Y[num];
			}
			t_node->frequency = 1;
			t_node->id = (int)lfdNr;
			lfdNr += 1u;
			result = t_node;
		}
		return result;
	}

	/// <summary>
	/// Looks among the children of t_node for one whose observation equals Y in all numOfElements
	/// positions and increments its frequency. If there is none, it appends a new child, or creates
	/// the first child when successor is empty.
	/// </summary>
	internal static unsafe C_TREE_NODE_2* next_level_node_2(C_TREE_NODE_2* t_node, AutoConfig* aC, int* Y, uint numOfElements)
	{
		C_TREE_NODE_2* result;
		if (t_node->successor == null)
		{
			t_node->successor = (C_TREE_NODE_2*)calloc(1u, (uint)sizeof(C_TREE_NODE_2));
			if (ERRCODE == 4)
			{
				result = null;
			}
			else
			{
				t_node = t_node->successor;
				t_node->brother = null;
				t_node->successor = null;
				t_node->histogram_pntr = null;
				for (uint num = 0u; num < numOfElements; num += 1u)
				{
					t_node->observation[num] = Y[num];
				}
				t_node->frequency = 1;
				t_node->id = (int)lfdNr;
				lfdNr += 1u;
				result = t_node;
			}
		}
		else
		{
			bool flag = false;
			t_node = t_node->successor;
			int num = 0;
			// num turns to 1 only when the last brother has been compared without a match, so
			// t_node is then the correct node to append after.
			do
			{
				flag = true;
				uint num2 = 0u;
				while (num2 < numOfElements)
				{
					if (t_node->observation[num2] != Y[num2])
					{
						flag = false;
						break;
					}
					num2 += 1u;
				}
				if (flag)
				{
					break;
				}
				if (t_node->brother == null)
				{
					num = 1;
				}
				else
				{
					t_node = t_node->brother;
				}
			}
			while (num == 0);
			if (flag)
			{
				t_node->frequency += 1;
			}
			else
			{
				t_node = create_next_item_2(t_node, Y, numOfElements);
			}
			result = t_node;
		}
		return result;
	}

	/// <summary>
	/// Adds one occurrence of vector Y to the histogram of t_node. histcount counts the distinct
	/// vectors in the list, not the total occurrences, so it grows only when an element is created.
	/// </summary>
	internal static unsafe void update_histogram(C_TREE_NODE_2* t_node, int* Y, uint numOfElements)
	{
		HIST_LIST_ELEM2* ptr = t_node->histogram_pntr;
		if (ptr == null)
		{
			t_node->histogram_pntr = create_histogram_list_element2(Y, numOfElements, 1u);
			t_node->histcount = t_node->histcount + 1;
		}
		else
		{
			HIST_LIST_ELEM2* ptr2 = null;
			int num;
			do
			{
				num = 1;
				uint num2 = 0u;
				while (num2 < numOfElements)
				{
					if (Y[num2] != ptr->X[num2])
					{
						num = 0;
						break;
					}
					num2 += 1u;
				}
				if (num != 0)
				{
					ptr->count = ptr->count + 1;
					break;
				}
				ptr2 = ptr;
				ptr = ptr->next;
			}
			while (ptr != null);
			// ptr2 is the last element visited, so the new vector is appended at the end of the
			// list.
			if (num == 0)
			{
				ptr2->next = create_histogram_list_element2(Y, numOfElements, 1u);
				t_node->histcount = t_node->histcount + 1;
			}
		}
	}

	/// <summary>
	/// Turns the counts H[0..K] in place into running totals. Each bin adds 1, so every symbol
	/// keeps a range of width at least 1. Example: H = {0,3,0,2} with K = 3 becomes {0,4,5,8}.
	/// </summary>
	internal static unsafe void create_cumulative_histogram(uint* H, uint K)
	{
		uint num = 0u;
		uint num2 = 0u;
		while (num2 <= K)
		{
			num += H[num2];
			num2 += 1u;
		}
		// Halves every count until the total plus the K+1 added ones stays below 268435456 (2^28).
		// The sum is halved alongside the counts to keep estimating the total.
		while (num + K + 1u >= 268435456u)
		{
			num2 = 0u;
			while (num2 <= K)
			{
				H[num2] = H[num2] >> 1;
				num2 += 1u;
			}
			num >>= 1;
		}
		num2 = 1u;
		while (num2 <= K)
		{
			H[num2] = H[num2] + (H[num2 - 1u] + 1u);
			num2 += 1u;
		}
		// If the top value is still at or above 2^28, each interval width is halved with rounding
		// up, keeping every width at least 1. H[0] is kept as the base.
		while (H[K] >= 268435456u)
		{
			uint num3 = H[1] - H[0];
			for (num2 = 1u; num2 < K; num2 += 1u)
			{
				uint num4 = num3;
				num3 = H[num2 + 1u] - H[num2];
				H[num2] = H[num2 - 1u] + (num4 + 1u >> 1);
			}
			H[K] = H[K - 1u] + (num3 + 1u >> 1);
		}
	}

	/// <summary>
	/// Adds the count of each list element to H[X+1], which is shifted by one so that H[0] can stay
	/// the start value. Every X+1 must be a valid index into H.
	/// </summary>
	internal static unsafe void modify_distribution(HIST_LIST_ELEM* top_hist_elem, uint* H)
	{
		HIST_LIST_ELEM* ptr = top_hist_elem;
		while (ptr != null)
		{
			uint num = (uint)ptr->X;
			H[num + 1u] = H[num + 1u] + ptr->count;
			ptr = ptr->next;
		}
	}

	internal static int abs(int _X)
	{
		return labs(_X);
	}

	/// <summary>
	/// Folds each element of top_hist_elem into merged_stacked_histogram, adding its count to a
	/// matching vector or appending a copy at the end. The merged list must hold at least one
	/// element, because its head is compared without a null check.
	/// </summary>
	internal static unsafe void merge_stacked_histogram(HIST_LIST_ELEM2* top_hist_elem, HIST_LIST_ELEM2* merged_stacked_histogram, uint* numOfHistItems, uint numOfElements)
	{
		HIST_LIST_ELEM2* ptr = null;
		HIST_LIST_ELEM2* ptr2 = top_hist_elem;
		while (ptr2 != null)
		{
			HIST_LIST_ELEM2* ptr3 = merged_stacked_histogram;
			int found = 0;
			do
			{
				int num = 1;
				uint num2 = 0u;
				while (num2 < numOfElements)
				{
					if (ptr2->X[num2] != ptr3->X[num2])
					{
						num = 0;
						break;
					}
					num2 += 1u;
				}
				if (num != 0)
				{
					found = 1;
					break;
				}
				ptr = ptr3;
				ptr3 = ptr3->next;
			}
			while (ptr3 != null);
			if (found != 0)
			{
				ptr3->count = ptr3->count + ptr2->count;
			}
			else
			{
				ptr->next = create_histogram_list_element2(ptr2->X, numOfElements, ptr2->count);
				*numOfHistItems = *numOfHistItems + 1u;
			}
			ptr2 = ptr2->next;
		}
	}

	/// <summary>
	/// Frees every element after the head and leaves the head itself allocated, with its next field
	/// unchanged.
	/// </summary>
	internal static unsafe void free_stacked_hist(HIST_LIST_ELEM2* stacked_histogram)
	{
		HIST_LIST_ELEM2* ptr = stacked_histogram->next;
		while (ptr != null)
		{
			HIST_LIST_ELEM2* ptr2 = ptr->next;
			free(ptr);
			ptr = ptr2;
		}
	}

	/// <summary>
	/// Fills H[1..K] with the list counts times increaseFac and sets H[0] = 0. Positions count from
	/// the list head, so the head is symbol 0 and head-&gt;next is symbol 1. Returns 1 and sets
	/// symbol for the first element equal to X; otherwise returns 0 and symbol stays 0.
	/// </summary>
	internal static unsafe int X_in_merged_hist(HIST_LIST_ELEM2* merged_stacked_histogram, int* X, uint numOfElements, uint* symbol, uint* H, uint* K, uint increaseFac)
	{
		int num = 0;
		*symbol = 0u;
		uint num2 = 0u;
		HIST_LIST_ELEM2* ptr = merged_stacked_histogram;
		*H = 0u;
		while (ptr != null)
		{
			num2 += 1u;
			H[num2] = (uint)(ptr->count * (int)increaseFac);
			if (num == 0)
			{
				num = 1;
				uint num3 = 0u;
				while (num3 < numOfElements)
				{
					if (X[num3] != ptr->X[num3])
					{
						num = 0;
						break;
					}
					num3 += 1u;
				}
				if (num != 0)
				{
					*symbol = num2 - 1u;
				}
			}
			ptr = ptr->next;
		}
		*K = num2;
		return num;
	}

	/// <summary>
	/// Same table as X_in_merged_hist, without the search for a symbol.
	/// </summary>
	internal static unsafe void get_merged_hist(HIST_LIST_ELEM2* merged_stacked_histogram, uint* H, uint* K, uint increaseFac)
	{
		uint num = 0u;
		HIST_LIST_ELEM2* ptr = merged_stacked_histogram;
		*H = 0u;
		while (ptr != null)
		{
			num += 1u;
			H[num] = (uint)(ptr->count * (int)increaseFac);
			ptr = ptr->next;
		}
		*K = num;
	}

	/// <summary>
	/// Reverses the numbering of X_in_merged_hist: symbol 1 copies head-&gt;next into X. Symbol 0
	/// or a symbol past the end leaves X unchanged.
	/// </summary>
	internal static unsafe void get_X_from_merged_hist(HIST_LIST_ELEM2* merged_stacked_histogram, int* X, uint numOfElements, uint symbol)
	{
		HIST_LIST_ELEM2* ptr = merged_stacked_histogram->next;
		uint num = 0u;
		for (;;)
		{
			num += 1u;
			if (symbol == num)
			{
				for (uint num2 = 0u; num2 < numOfElements; num2 += 1u)
				{
					X[num2] = ptr->X[num2];
				}
				break;
			}
			ptr = ptr->next;
			if (ptr == null)
			{
				break;
			}
		}
	}

	/// <summary>
	/// palette is a head element with no data of its own. An unseen X is inserted directly after it
	/// with count 1. A seen X gets +1, and when that count exceeds numOfPaletteItems/4 + 4, every
	/// count is halved, the head included. Example: with 8 items the limit is 6, so reaching a
	/// count of 7 triggers the halving.
	/// </summary>
	internal static unsafe void integrate_X(HIST_LIST_ELEM2* palette, int* X, uint numOfElements, uint* numOfPaletteItems)
	{
		HIST_LIST_ELEM2* ptr = palette->next;
		uint num = 0u;
		while (ptr != null)
		{
			num = 1u;
			for (uint num2 = 0u; num2 < numOfElements; num2 += 1u)
			{
				if (X[num2] != ptr->X[num2])
				{
					num = 0u;
					break;
				}
			}
			if (num != 0u)
			{
				ptr->count = ptr->count + 1;
				break;
			}
			ptr = ptr->next;
		}
		if (num == 0u)
		{
			HIST_LIST_ELEM2* ptr2 = create_histogram_list_element2(X, numOfElements, 1u);
			ptr2->next = palette->next;
			palette->next = ptr2;
			*numOfPaletteItems = *numOfPaletteItems + 1u;
			return;
		}
		if (ptr->count > (*numOfPaletteItems >> 2) + 4u)
		{
			ptr = palette;
			while (ptr != null)
			{
				ptr->count = ptr->count >> 1;
				ptr = ptr->next;
			}
		}
	}

	/// <summary>
	/// Reads the left, above, upper-left and upper-right neighbours, using 0 where a neighbour lies
	/// outside the image, and writes them to A, B, C and D. It returns the median of left, above
	/// and left+above-upperleft, while P always receives left+above-upperleft.
	/// </summary>
	internal static unsafe int GetMEDVal(PicData* pd, uint chan, uint x, uint y, int* A, int* B, int* C, int* D, int* P)
	{
		if (x == 0u)
		{
			med_left = 0;
		}
		else
		{
			med_left = *(int*)GetXYValue(pd, chan, x - 1u, y);
		}
		if (y == 0u)
		{
			med_above = 0;
		}
		else
		{
			med_above = *(int*)GetXYValue(pd, chan, x, y - 1u);
		}
		if (x == 0u || y == 0u)
		{
			med_upper_left = 0;
		}
		else
		{
			med_upper_left = *(int*)GetXYValue(pd, chan, x - 1u, y - 1u);
		}
		if ((int)x == (int)pd->width - 1 || y == 0u)
		{
			*D = 0;
		}
		else
		{
			*D = *(int*)GetXYValue(pd, chan, x + 1u, y - 1u);
		}
		// If upper-left is at most both neighbours, the larger neighbour is taken. If it is at
		// least both, the smaller one is taken. In the cases between, the gradient value is used.
		if (med_upper_left <= med_left)
		{
			if (med_upper_left <= med_above)
			{
				if (med_left > med_above)
				{
					med_prediction = med_left;
				}
				else
				{
					med_prediction = med_above;
				}
			}
			else
			{
				med_prediction = med_left + med_above - med_upper_left;
			}
		}
		else if (med_upper_left >= med_above)
		{
			if (med_left < med_above)
			{
				med_prediction = med_left;
			}
			else
			{
				med_prediction = med_above;
			}
		}
		else
		{
			med_prediction = med_left + med_above - med_upper_left;
		}
		*A = med_left;
		*B = med_above;
		*C = med_upper_left;
		*P = med_left + med_above - med_upper_left;
		return med_prediction;
	}

	/// <summary>
	/// similar_elements ends with a null entry. For each pattern, X gets the pattern's weight added
	/// to its histogram entry, or a new entry with that weight. The weight is lowered by one (but
	/// not below 1) when a new list is started or a match is found; appending to an existing list
	/// leaves the weight unchanged.
	/// </summary>
	internal static unsafe void update_pattern_list(PATTERN_LIST_ELEM** similar_elements, int X)
	{
		for (uint num = 0u; similar_elements[num] != null; num += 1u)
		{
			PATTERN_LIST_ELEM* ptr = similar_elements[num];
			HIST_LIST_ELEM* ptr2 = ptr->histogram_pntr;
			if (ptr2 == null)
			{
				ptr->histogram_pntr = create_histogram_list_element(X, ptr->weight);
				if (ptr->weight > 1u)
				{
					ptr->weight = ptr->weight - 1;
				}
			}
			else
			{
				HIST_LIST_ELEM* ptr3 = null;
				int num2;
				do
				{
					num2 = 1;
					if (X != ptr2->X)
					{
						num2 = 0;
					}
					if (num2 != 0)
					{
						ptr2->count = ptr2->count + ptr->weight;
						if (ptr->weight > 1u)
						{
							ptr->weight = ptr->weight - 1;
						}
						break;
					}
					ptr3 = ptr2;
					ptr2 = ptr2->next;
				}
				while (ptr2 != null);
				if (num2 == 0)
				{
					ptr3->next = create_histogram_list_element(X, ptr->weight);
				}
			}
		}
	}

	/// <summary>
	/// Frees the pattern elements after the head together with their histogram lists; the head
	/// itself stays allocated.
	/// </summary>
	internal static unsafe void free_pattern_list(PATTERN_LIST_ELEM* pat_list_top)
	{
		PATTERN_LIST_ELEM* ptr = pat_list_top->next;
		while (ptr != null)
		{
			HIST_LIST_ELEM* ptr2 = ptr->histogram_pntr;
			while (ptr2 != null)
			{
				HIST_LIST_ELEM* ptr3 = ptr2->next;
				free(ptr2);
				ptr2 = ptr3;
			}
			PATTERN_LIST_ELEM* ptr4 = ptr->next;
			free(ptr);
			ptr = ptr4;
		}
	}

	internal static unsafe void free_pattern_list2(PATTERN_LIST_ELEM2* pat_list_top)
	{
		PATTERN_LIST_ELEM2* ptr = pat_list_top->next;
		while (ptr != null)
		{
			HIST_LIST_ELEM2* ptr2 = ptr->histogram_pntr;
			while (ptr2 != null)
			{
				HIST_LIST_ELEM2* ptr3 = ptr2->next;
				free(ptr2);
				ptr2 = ptr3;
			}
			PATTERN_LIST_ELEM2* ptr4 = ptr->next;
			free(ptr);
			ptr = ptr4;
		}
	}

	/// <summary>
	/// Sums the absolute differences between neighbouring bins, treating the histogram as circular,
	/// but bridges over the tallest bin and leaves it out of the total. The result is 100 * sum /
	/// total, or 200 when the sum is below 10. Example: {0,10,0,0} has the peak at bin 1, so the
	/// sum becomes 0 and the result is 200.
	/// </summary>
	internal static unsafe ushort HowSynthetic_(uint hist_size, uint* histo)
	{
		uint num = 0u;
		uint num2 = histo[0];
		uint num3 = 0u;
		uint total = histo[0];
		// num sums the differences between neighbouring bins, wrapping around at the end; abs is
		// applied to each one.
		for (uint num4 = 1u; num4 < hist_size; num4 += 1u)
		{
			num += (uint)abs((int)histo[num4 - 1u] - (int)histo[num4]);
			if (histo[num4] > num2)
			{
				num2 = histo[num4];
				num3 = num4;
			}
			total += histo[num4];
		}
		num += (uint)abs((int)histo[0] - (int)histo[hist_size - 1u]);
		// For a peak at either end, the circular neighbours are bin 1 and the last bin, or the
		// first bin and the bin before the peak.
		if (num3 == 0u)
		{
			int num5 = abs((int)histo[0] - (int)histo[1]);
			int num6 = abs((int)histo[0] - (int)histo[hist_size - 1u]);
			num -= (uint)num5;
			num -= (uint)num6;
			num += (uint)abs((int)histo[1] - (int)histo[hist_size - 1u]);
			total -= histo[0];
		}
		else if (num3 == hist_size - 1u)
		{
			int num7 = abs((int)histo[num3] - (int)histo[0]);
			int num8 = abs((int)histo[num3] - (int)histo[num3 - 1u]);
			num -= (uint)num7;
			num -= (uint)num8;
			num += (uint)abs((int)histo[0] - (int)histo[num3 - 1u]);
			total -= histo[num3];
		}
		else
		{
			int num9 = abs((int)histo[num3] - (int)histo[num3 + 1u]);
			int num10 = abs((int)histo[num3] - (int)histo[num3 - 1u]);
			num -= (uint)num9;
			num -= (uint)num10;
			num += (uint)abs((int)histo[num3 + 1u] - (int)histo[num3 - 1u]);
			total -= histo[num3];
		}
		ushort result;
		if (num < 10u)
		{
			result = 200;
		}
		else
		{
			result = (ushort)((uint)(100.0 * (double)num / (double)total) & 65535u);
		}
		return result;
	}

	/// <summary>
	/// Initialises 300 entries of three slots each: squared errors are set to 1.0 and weights to
	/// 0.3, 0.4 and 0.4. Counts and active flags are cleared, and mode is set to 3.
	/// </summary>
	internal static unsafe void init_weights_e(PREDE* p_predE)
	{
		for (int i = 0; i < 300; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				p_predE->sq_err[i * 3 + j] = 1.0;
				p_predE->weights[i * 3 + j] = 0.1;
			}
			p_predE->weights[i * 3] = 0.3;
			p_predE->weights[i * 3 + 1] = 0.4;
			p_predE->weights[i * 3 + 2] = 0.4;
			p_predE->count[i] = 0;
			p_predE->active[i] = 0;
		}
		p_predE->mode = 3;
	}
}
